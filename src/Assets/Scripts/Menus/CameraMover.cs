/*
 * Moves and zooms the orthographic camera from the keyboard while keeping the bottom edge of the
 * view above y = 0. getDeltaVector returns the view's half width and half height, which the
 * drawers also use to cut lines at the screen edges.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    public Transform camTransform;
    private Camera cameraobj;
    float alpha = 0.05f;
    float zoomeps = 0.01f;
    const float eps = 0.00001f;
    public int a = 10;
    private void Awake()
    {
        camTransform = GetComponent<Transform>();
        cameraobj=GetComponent<Camera>();
    }
    public Vector3 getDeltaVector()
    {
        float halfHeight = cameraobj.orthographicSize;
        float halfWidth = halfHeight * Screen.width / Screen.height;
        return new Vector3(halfWidth, halfHeight, 0);
    }
    void Start()
    {
        // Puts the lower-left corner of the view at (0, eps), just above the x axis.
        camTransform.position = getDeltaVector()+new Vector3(0, eps, camTransform.position.z);
    }
    void LateUpdate()
    {
        // The pan step is 5% of the half height, so it scales with zoom; with a size of 10 it is
        // 0.5 per frame.
        float c = alpha * cameraobj.orthographicSize;

        if (Input.GetKey(KeyCode.W))
        {
            camTransform.position += c * Vector3.up;
        }
        if (Input.GetKey(KeyCode.A))
        {
            camTransform.position += c * Vector3.left;
        }
        if (Input.GetKey(KeyCode.D))
        {
            camTransform.position += c * Vector3.right;
        }
        if (Input.GetKey(KeyCode.S))
        {
            // Moving down stops once the bottom edge would reach eps.
            camTransform.position = new Vector3(camTransform.position.x, Mathf.Max(camTransform.position.y - c, getDeltaVector().y + eps), camTransform.position.z);
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            float was;
            was = cameraobj.orthographicSize;

            cameraobj.orthographicSize = cameraobj.orthographicSize + zoomeps * cameraobj.orthographicSize;

            // Zooming out grows the view around its fixed centre and can push the bottom edge
            // below eps. In that case, subtracting 1% of the old size restores the previous size
            // exactly.
            if ((camTransform.position - getDeltaVector()).y < eps)
            {
                cameraobj.orthographicSize -= zoomeps * was;
            }
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            cameraobj.orthographicSize = cameraobj.orthographicSize - zoomeps * cameraobj.orthographicSize;
        }
    }
}

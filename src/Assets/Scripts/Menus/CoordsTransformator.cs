/*
 * Converts a mouse position in pixels to a world position in the main camera's view. The pixel
 * fraction is scaled to the world size of the view and shifted so that the screen centre maps to
 * the camera position.
 */
using UnityEngine;

public class CoordsTransformator
{
    private Camera camera;
    public CoordsTransformator()
    {
        GameObject cam = GameObject.Find("Main Camera");
        camera = cam.GetComponent<Camera>();
    }
    public Vector3 Transform(Vector3 MouseCoords)
    {
        Vector3 Center = camera.transform.position;
        double Size = camera.orthographicSize;
        double ScreenWidth = Screen.width;
        double ScreenHeight = Screen.height;
        double WorldHeight = Size * 2;
        double WorldWidth = WorldHeight * ScreenWidth / ScreenHeight;
        float Xp = (float)(MouseCoords.x / ScreenWidth * WorldWidth);
        float Yp = (float)(MouseCoords.y / ScreenHeight * WorldHeight);
        Vector3 ForZero=new Vector3(Xp,Yp);
        Vector3 ForCenter = new Vector3((float)WorldWidth / 2, (float)WorldHeight / 2, Center.z);
        Vector3 res = Center + ForZero - ForCenter;
        // y is clamped to at least 0.01 and z is dropped, so picked points always lie strictly
        // above the x axis.
        return new Vector3(res.x, Mathf.Max(res.y, 0.01f));
    }
}

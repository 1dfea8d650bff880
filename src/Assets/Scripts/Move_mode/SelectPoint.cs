/*
 * Shows or hides a point's highlight by toggling the SpriteRenderer on its child named Select,
 * which either method looks up and caches on first call.
 */
using UnityEngine;

public class SelectPoint: MonoBehaviour
{
    GameObject SelectObj;
    SpriteRenderer myrenderer;
    public void Select()
    {
        if (SelectObj == null)
        {
            SelectObj = transform.Find("Select").gameObject;
            myrenderer = SelectObj.GetComponent<SpriteRenderer>();
        }
        myrenderer.enabled = true;
    }
    public void DeSelect()
    {
        if (SelectObj == null)
        {
            SelectObj = transform.Find("Select").gameObject;
            myrenderer = SelectObj.GetComponent<SpriteRenderer>();
        }
        myrenderer.enabled = false;
    }
}

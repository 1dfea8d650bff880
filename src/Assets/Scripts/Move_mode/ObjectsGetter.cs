/*
 * Finds scene objects under the mouse by casting a ray from the main camera through the screen
 * position and keeping hits whose WhatIsThat kind is among the requested flags. getOne takes the
 * first such hit from getAll, or null when there is none.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsGetter
{
    CoordsTransformator coordsTransformator;
    public ObjectsGetter()
    {
        coordsTransformator = new CoordsTransformator();
    }

    public List<GameObject> getAll(Vector3 MouseCoords, GetObjectType type, out bool res)
    {
        Ray ray = Camera.main.ScreenPointToRay(MouseCoords);
        var hits = Physics.RaycastAll(ray);
        //формируем список из всех попавших в луч объектов
        List<GameObject> gotObjects = new List<GameObject>();
        res = true;
        foreach (var hit in hits)
        {
            GameObject gObj = hit.collider.gameObject;
            WhatIsThat whatIsThat = gObj.GetComponent<WhatIsThat>();
            if (whatIsThat == null)
            {
                // One hit without a WhatIsThat component aborts the whole query: res becomes false
                // and an empty list is returned, even if other hits matched.
                res = false;
                return (new List<GameObject>());
            }

            // HasFlag is true when every bit of the hit's kind is set in the requested type, so a
            // combined request such as point | line accepts either kind.
            if (type.HasFlag(whatIsThat.what))
            {
                gotObjects.Add(gObj);
            }
        }
        return gotObjects;
    }

    public GameObject getOne(Vector3 MouseCoords, GetObjectType type, out bool res)
    {
        // Physics.RaycastAll does not sort its hits by distance, so the object returned is the
        // first match in hit order, not necessarily the nearest.
        foreach (GameObject gotObject in getAll(MouseCoords, type, out res))
        {
            return gotObject;
        }
        return null;
    }
}

/*
 * Finds or creates point objects in the scene. create clones a template point under a container
 * and fills its WhatIsThat data; get asks ObjectsGetter for points under the mouse, returns the
 * first whose movability fits the request, and otherwise creates a new one at the transformed
 * mouse position.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointGetter
{
    GameObject PointOriginal;
    CoordsTransformator coordsTransformator;
    ObjectsGetter objectsGetter;
    Transform ContainerTransform;
    public PointGetter()
    {
        // Both objects are looked up once by scene path; every created point is a clone of the
        // template.
        PointOriginal = GameObject.Find("Objects/Point");
        ContainerTransform = GameObject.Find("Containers/Point").transform;
        coordsTransformator = new CoordsTransformator();
        objectsGetter = new ObjectsGetter();
    }

    public GameObject create(Vector3 Coords, CanMove canMove = CanMove.yes)
    {
        GameObject outObj = Object.Instantiate(PointOriginal, ContainerTransform);
        outObj.transform.localPosition = Coords;
        WhatIsThat gotWhat = outObj.GetComponent<WhatIsThat>();
        gotWhat.what = GetObjectType.point;
        gotWhat.standardPoints = new Vector3[] { outObj.transform.localPosition };
        gotWhat.canMove = canMove;
        return outObj;
    }

    /// <summary>
    /// Создаёт точку, если её не было.
    /// </summary>
    public GameObject get(Vector3 MouseCoords, bool addIfNotExist = true, CanMove canMove = CanMove.any)
    {
        List<GameObject> gotObjects = objectsGetter.getAll(MouseCoords, GetObjectType.point, out bool res);
        GameObject point = null;
        // When getAll reports failure, null is returned even if addIfNotExist is true.
        if (!res)
        {
            return null;
        }

        foreach (GameObject gObj in gotObjects)
        {
            CanMove can = gObj.GetComponent<WhatIsThat>().canMove;
            // A point passes when all of its canMove bits are in the requested value.
            if (canMove.HasFlag(can))
            {
                point = gObj;
                break;
            }
        }

        if (point != null || !addIfNotExist)
        {
            return point;
        }

        // A point created for an any request is made movable.
        if (canMove == CanMove.any)
        {
            canMove = CanMove.yes;
        }
        return create(coordsTransformator.Transform(MouseCoords), canMove);
    }
}

/*
 * Places a point at the middle of its input: between two picked points, at the midpoint of a
 * section, or at the first stored point of a circle or arc. init appends an extra parameter slot,
 * draw writes the result there and moves the object, and getStandardPoints reads it back.
 */
using EvklidFunctions;
using System;
using UnityEngine;

public class MiddleMode: DrawMode
{
    public MiddleMode(): base(new GetObjectType[] { GetObjectType.point | GetObjectType.circle | GetObjectType.arc | GetObjectType.section, GetObjectType.point }, GetObjectType.point)
    {

    }
    #region overrides
    public override void Update()
    {
        base.Update();
        // A single circle, arc or section is enough input, so a click on one finishes the
        // construction without waiting for a second point.
        if ((GetObjectType.circle | GetObjectType.arc | GetObjectType.section).HasFlag(types[0]) && Input.GetMouseButtonDown(0) && gameObjects[0] != null)
        {
            // Truncating to one element makes AddToUpdateScript see only the picked object; the
            // arrays are then grown back to two, leaving the second slot at its default.
            Array.Resize(ref gameObjects, 1);
            Array.Resize(ref types, 1);
            AddToUpdateScript();
            Array.Resize(ref gameObjects, 2);
            Array.Resize(ref types, 2);
            Finish();
        }
    }
    #endregion
    #region 3 overrides
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Vector3 ans;
        if (types[0] == GetObjectType.point)
        {
            ans = drawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[1][0]);
        } 
        else if ((GetObjectType.circle | GetObjectType.arc).HasFlag(types[0]))
        {
            ans = parameters[0][0];
        }
        else
        {
            ans = drawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[0][1]);
        }
        // The result always goes into the slot that init appended, whatever the number of inputs.
        parameters[parameters.Length - 1][0] = ans;
        gameObject.transform.localPosition = ans;
    }
    public override void init (ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize<Vector3[]>(ref parameters, parameters.Length + 1);
        Array.Resize<Vector3>(ref parameters[parameters.Length - 1], 1);
    }
    #endregion
    #region standard points
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[parameters.Length - 1][0] };
    }
    #endregion
}

/*
 * Builds a line through a given point perpendicular to a section, line or ray. init makes room for
 * a third parameter slot, draw fills it with the point returned by DrawPerpendicular, and that
 * point together with the given point makes up the standard points.
 */
using EvklidFunctions;
using System;
using UnityEngine;

public class PerpendicularMode : DrawMode
{
    public PerpendicularMode() : base(new GetObjectType[] { GetObjectType.section | GetObjectType.line | GetObjectType.ray, GetObjectType.point }, GetObjectType.line)
    {
    }

    #region 3 overrides
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        parameters[2][0] = drawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);
    }
    public override void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Index 2 follows the two inputs: slot 0 holds the line's two points and slot 1 holds the
        // given point.
        Array.Resize<Vector3[]>(ref parameters, 3);
        Array.Resize<Vector3>(ref parameters[2], 1);
    }
    #endregion
    #region standard points
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[1][0], parameters[2][0] };
    }
    #endregion
}

/*
 * Builds the perpendicular bisector of a picked section. draw finds the section's midpoint with
 * MiddlePoint and then draws the perpendicular through it. It stores the midpoint and the returned
 * second point as the new line's standard points in parameters[1], which only init creates.
 */
using System;
using EvklidFunctions;
using UnityEngine;

public class MiddlePerpendicularMode : DrawMode
{
    public MiddlePerpendicularMode() : base(new GetObjectType[]{ GetObjectType.section},GetObjectType.line) { }
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other)
    {
        parameters[1][0]=drawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[0][1]);
        parameters[1][1] = drawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);
    }
    public override void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 2);
        Array.Resize(ref parameters[1], 2);
    }
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[1][0],parameters[1][1] };
    }
}

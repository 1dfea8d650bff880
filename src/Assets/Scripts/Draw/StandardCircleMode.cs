/*
 * Circle tool from two picked points, a centre and a point on the circle. Both go straight to
 * DrawerLobachevskiy.DrawCircle and also serve as the circle's standard points.
 */
using System;
using UnityEngine;

public class StandardCircleMode : DrawMode
{
    public StandardCircleMode() : base(new GetObjectType[]{ GetObjectType.point,GetObjectType.point},GetObjectType.circle) { }
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other)
    {
        drawerLobachevskiy.DrawCircle(parameters[0][0], parameters[1][0], lineRenderer);
    }
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[0][0], parameters[1][0] };
    }
}

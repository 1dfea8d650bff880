/*
 * Arc tool from three picked points: the first is the non-Euclidean centre, and the arc runs
 * counter-clockwise from the second point to the third. The second constructor lets a subclass
 * choose other object types and result kind.
 */
using System;
using UnityEngine;

internal class StandardArcMode : DrawMode
{
    public StandardArcMode() : base(new GetObjectType[]{ GetObjectType.point,GetObjectType.point,GetObjectType.point},GetObjectType.arc)
    {
    }
    public StandardArcMode(GetObjectType[] x, GetObjectType name) : base(x, name)
    {
    }
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other)
    {
        drawerLobachevskiy.DrawArc(parameters[0][0], parameters[1][0], parameters[2][0], lineRenderer);
    }
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[0][0], parameters[1][0], parameters[2][0] };
    }
}

/*
 * Builds a circle through three picked points. The Euclidean circumcentre is where the
 * perpendicular bisectors of p1p2 and p2p3 meet. From it, the centre in the non-Euclidean
 * coordinates used by DrawerLobachevskiy is recovered and kept in parameters[3][0]. That slot
 * exists only after init has resized the array, so init must run before draw. The curve itself is
 * drawn as the plain Euclidean circle through p1.
 */
using EvklidFunctions;
using System;
using System.Linq;
using UnityEngine;

public class CircleFrom3PointsMode : DrawMode
{
    public CircleFrom3PointsMode() : base(new GetObjectType[] { GetObjectType.point, GetObjectType.point, GetObjectType.point },GetObjectType.circle) { }
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other)
    {
        Vector3 p1 = parameters[0][0];
        Vector3 p2 = parameters[1][0];
        Vector3 p3 = parameters[2][0];
        Section s1, s2;
        Line l1, l2;
        s1 = new Section(p1, p2);
        s2 = new Section(p2, p3);
        l1 = s1.GetMiddlePerpendicular();
        l2 = s2.GetMiddlePerpendicular();
        Vector3[] centers = Intersector.Intersect(l1, l2);
        if (centers.Length == 0)
        {
            throw new NotFiniteNumberException("no circle through points on one line");
        }
        Vector3 center = centers[0];
        // This inverts DrawerLobachevskiy.GetEvklidCenterOfCircle using cy² = 2·p1.y·Y − p1.y² −
        // (p1.x − cx)². Example: Euclidean centre (0, 1.25) with p1 (0, 2) gives 5 − 4 − 0 = 1, so
        // the centre is (0, 1). A negative radicand yields NaN, which IsNormal rejects below.
        Vector3 trueCenter = new Vector3(center.x, MathF.Sqrt(2 * p1.y * center.y - p1.y * p1.y - (p1.x - center.x) * (p1.x - center.x)));
        parameters[3][0] = trueCenter;
        if (!drawerEvklid.IsNormal(trueCenter))
        {
            throw new NotFiniteNumberException($"trueCenter={trueCenter}");
        }
        drawerEvklid.DrawCircle(center, p1, lineRenderer);
    }
    public override void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other, GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 4);
        Array.Resize(ref parameters[3], 1);
    }
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[3][0], parameters[0][0] };
    }
}

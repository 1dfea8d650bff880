/*
 * Draws a line through a chosen point, built from one end of a chosen section, line or ray, and
 * adds a companion line through the same point built from the other end. draw uses the end from
 * GetLeftPointOfLine and drawOtherLine the one from GetRightPointOfLine; for a near-vertical input
 * both start instead from a point on Line.Base. Each stores the second point of its line in
 * parameters[2][0], which getStandardPoints reports along with the chosen point.
 */
using EvklidFunctions;
using System;
using System.Linq;
using UnityEngine;

public class ParalelLinesMode : DrawMode
{
    public ParalelLinesMode() : base(new GetObjectType[] { GetObjectType.section | GetObjectType.line | GetObjectType.ray, GetObjectType.point }, GetObjectType.line)
    {

    }

    #region 3 overrides
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        if (drawerEvklid.IsSmall((parameters[0][0].x - parameters[0][1].x)))
        {
            Line line = new Line(parameters[0][0], parameters[0][1]);
            // For a near-vertical input, the parallel through the chosen point is met with
            // Line.Base and the first crossing is taken, so Intersect must return at least one
            // point.
            Vector3 foot = Intersector.Intersect(Line.Base, line.GetParalelLine(parameters[1][0]))[0];
            Vector3 pointFromFoot = drawerLobachevskiy.GetNewPointOnLine(foot, parameters[1][0]);
            parameters[2][0] = pointFromFoot;
            drawerLobachevskiy.DrawLine(pointFromFoot, parameters[1][0], lineRenderer);
            return;
        }
        Vector3 end = drawerLobachevskiy.GetLeftPointOfLine(parameters[0][0], parameters[0][1]);
        Vector3 pointFromEnd = drawerLobachevskiy.GetNewPointOnLine(end, parameters[1][0]);
        parameters[2][0] = pointFromEnd;
        drawerLobachevskiy.DrawLine(pointFromEnd, parameters[1][0], lineRenderer);
    }

    public override void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize<Vector3[]>(ref parameters, 3);
        Array.Resize<Vector3>(ref parameters[2], 1);
        // The companion line gets its own new LineRenderer, is drawn by drawOtherLine and shaped
        // by initOtherLine, and reuses this mode's input types and game objects.
        script.Add(new UpdateScriptSupport(getNewLineRenderer(), drawOtherLine, types, getStandardPoints, GetObjectType.line, gameObjects, initOtherLine));
    }
    #endregion
    #region additioanl function if need create again when update called
    public void initOtherLine(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize<Vector3[]>(ref parameters, 3);
        Array.Resize<Vector3>(ref parameters[2], 1);
    }
    public void drawOtherLine(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        if (drawerEvklid.IsSmall((parameters[0][0].x - parameters[0][1].x)))
        {
            Line line = new Line(parameters[0][0], parameters[0][1]);
            // Unlike draw, this meets Line.Base with the input line itself rather than with its
            // parallel through the chosen point.
            Vector3 foot = Intersector.Intersect(Line.Base, line)[0];
            Vector3 pointFromFoot = drawerLobachevskiy.GetNewPointOnLine(foot, parameters[1][0]);
            parameters[2][0] = pointFromFoot;
            drawerLobachevskiy.DrawLine(pointFromFoot, parameters[1][0], lineRenderer);
            return;
        }
        Vector3 end = drawerLobachevskiy.GetRightPointOfLine(parameters[0][0], parameters[0][1]);
        Vector3 pointFromEnd = drawerLobachevskiy.GetNewPointOnLine(end, parameters[1][0]);
        parameters[2][0] = pointFromEnd;
        drawerLobachevskiy.DrawLine(pointFromEnd, parameters[1][0], lineRenderer);
    }
    #endregion
    #region standard points
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[1][0], parameters[2][0] };
    }
    #endregion
}

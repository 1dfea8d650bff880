/*
 * Draws a line through two picked points; those same two points are its standard points, so no
 * extra parameter slot is needed and init is not overridden.
 */
using UnityEngine;

class StandardLineMode: DrawMode
{
    public StandardLineMode() : base(new GetObjectType[] { GetObjectType.point, GetObjectType.point }, GetObjectType.line)
    {

    }

    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        drawerLobachevskiy.DrawLine(parameters[0][0], parameters[1][0], lineRenderer);
    }

    #region standard points
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[0][0], parameters[1][0] };
    }
    #endregion
}

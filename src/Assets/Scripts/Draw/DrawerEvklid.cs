/*
 * Euclidean drawing helpers that fill a LineRenderer with vertices. Straight lines and rays are
 * cut at the camera's visible rectangle, whose half extents come from CameraMover.getDeltaVector.
 * Arcs and circles are sampled every 0.01 radian, counter-clockwise. The IsSmall tolerance of
 * 0.0001 and IsNormal are the checks that other classes use to compare points and reject unusable
 * results.
 */
using System;
using UnityEngine;

public class DrawerEvklid
{
    private CameraMover cameraMover;
    public DrawerEvklid()
    {
        cameraMover = Camera.main.GetComponent<CameraMover>();
    }
    public bool IsSmall(float x)
    {
        return MathF.Abs(x) < 0.0001f;
    }
    /// <summary>
    /// With checkY, a point also needs y of at least 0.0001, so points on or below the x axis fail.
    /// NaN and infinities fail either way.
    /// </summary>
    public bool IsNormal(Vector3 a, bool checkY = true)
    {
        if (checkY)
        {
            return float.IsFinite(a.x) && float.IsFinite(a.y) && float.IsFinite(a.z) && (!IsSmall(a.y)) && (a.y >= 0f);
        }
        else {
            return float.IsFinite(a.x) && float.IsFinite(a.y) && float.IsFinite(a.z);
        }
    }
    public bool IsSmall(Vector3 a)
    {
        return IsSmall(MathF.Sqrt(a.x * a.x + a.y * a.y+a.z*a.z));
    }
    /// <summary>
    /// Ignores z. With useSqrt false the squared distance is returned, which saves a root when the
    /// caller squares it again anyway.
    /// </summary>
    public float GetRadius(Vector3 center, Vector3 point, bool useSqrt = true)
    {
        point -= center;
        float x;
        x = point.x * point.x + point.y * point.y;
        if (useSqrt)
        {
            return MathF.Sqrt(x);
        }
        return x;
    }
    public void DrawLine(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        // These are opposite corners of the visible rectangle. A non-vertical line is evaluated at
        // their x values; a vertical one spans their y values.
        Vector3 lCamPosition = cameraMover.getDeltaVector() + Camera.main.transform.position;
        Vector3 rCamPosition = -cameraMover.getDeltaVector() + Camera.main.transform.position;
        float dy = point1.y - point2.y;
        float dx = point1.x - point2.x;
        if (IsSmall(dx))
        {
            lineRenderer.SetPosition(0, new Vector3(point1.x, lCamPosition.y));
            lineRenderer.SetPosition(1, new Vector3(point2.x, rCamPosition.y));
        }
        else
        {
            float k = dy / dx;
            float b = point1.y - k * point1.x;
            lineRenderer.SetPosition(0, new Vector3(lCamPosition.x, lCamPosition.x * k + b));
            lineRenderer.SetPosition(1, new Vector3(rCamPosition.x, rCamPosition.x * k + b));
        }
    }
    /// <summary>
    /// Angle of point around center, shifted into [0, 2π) so that start and end angles can be
    /// compared and unwrapped.
    /// </summary>
    public float GetRadian(Vector3 center, Vector3 point)
    {
        point -= center;
        float z = MathF.Atan2(point.y, point.x);
        if (z < 0)
        {
            z += 2 * MathF.PI;
        }
        return z;
    }
    public void DrawArc(Vector3 center, Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        float leftRad = GetRadian(center, point1),rightRad=GetRadian(center, point2);
        point1-=center;
        point2-=center;
        // The radius comes from point1 alone; point2 only fixes the end angle.
        float radius = (float)Math.Sqrt(point1.x*point1.x+point1.y*point1.y);
        // Arcs always run counter-clockwise from point1 to point2, and equal angles give a full
        // turn, which DrawCircle relies on. Example: 0 to π/2 gives cnt = 157, so 158 sampled
        // vertices plus the exact end vertex, 159 in all.
        if (rightRad <= leftRad)
        {
            rightRad += 2 * MathF.PI;
        }
        int cnt = (int)((rightRad - leftRad) / 0.01f);
        lineRenderer.positionCount = cnt + 2;
        Vector3 wasPoint;
        for (int i=0; i<=cnt; ++i)
        {
            wasPoint = new Vector3(MathF.Cos(leftRad), MathF.Sin(leftRad),0) * radius + center;
            lineRenderer.SetPosition(i, wasPoint);
            leftRad += 0.01f;
        }
        wasPoint = new Vector3(MathF.Cos(rightRad), MathF.Sin(rightRad), 0) * radius + center;
        lineRenderer.SetPosition(cnt+1, wasPoint);
    }
    public void DrawRay(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        Vector3 Position = Camera.main.transform.position;
        float dy = point1.y - point2.y;
        float dx = point1.x - point2.x;
        lineRenderer.SetPosition(0, point1);
        // The ray starts at point1 and runs through point2 to the edge of the view. It ends at the
        // right edge if point2 lies to the right, at the top or bottom edge when the ray is
        // vertical, and at the left edge otherwise.
        if (point1.x < point2.x) {
            Position += cameraMover.getDeltaVector();
        }
        else if (IsSmall(dx))
        {
            if (point1.y < point2.y){
                lineRenderer.SetPosition(1, new Vector3(point1.x, Position.y + cameraMover.getDeltaVector().y));
                return;
            }else{
                lineRenderer.SetPosition(1, new Vector3(point1.x, Position.y - cameraMover.getDeltaVector().y));
                return;
            }
        }
        else { 
            Position -= cameraMover.getDeltaVector(); 
        }
        float k = dy / dx;
        float b = point1.y - k * point1.x;
        lineRenderer.SetPosition(1, new Vector3(Position.x, Position.x * k + b));
    }
    public void DrawCircle(Vector3 center, Vector3 point, LineRenderer lineRenderer)
    {
        DrawArc(center, point, point, lineRenderer);
    }
    public void DrawSection(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        lineRenderer.SetPosition(0, point1);
        lineRenderer.SetPosition(1, point2);
    }
}

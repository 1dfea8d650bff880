/*
 * Draws figures of the Lobachevsky plane in the upper half-plane model. A line through two points
 * with different x is the Euclidean semicircle through both, centred on the x axis; one through
 * points with equal x is a vertical straight line. Each method chooses between these cases with
 * IsSmall on the x difference, converts to Euclidean centres and endpoints, and leaves the
 * vertices to DrawerEvklid. MiddlePoint and DrawPerpendicular also return points that callers
 * store as a new figure's standard points.
 */
using System;
using EvklidFunctions;
using UnityEngine;

public class DrawerLobachevskiy
{
    private DrawerEvklid drawerEvklid;
    public DrawerLobachevskiy()
    {
        drawerEvklid = new DrawerEvklid();
    }
    public bool IsSmall(float x)
    {
        return MathF.Abs(x) < 0.0001f;
    }
    public bool IsSmall(Vector3 a)
    {
        return IsSmall(MathF.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z));
    }

    public Vector3 GetLeftPointOfLine(Vector3 point1, Vector3 point2)
    {
        Vector3 lineCenter = GetLineCenter(point1, point2);
        point1 -= lineCenter;
        float radius = (float)Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
        return lineCenter - new Vector3(radius, 0, 0);
    }
    public Vector3 GetNewPointOnLine(Vector3 point1, Vector3 point2)
    {
        if (IsSmall(point1.x - point2.x))
        {
            return (point1 + point2) / 2;
        }
        Vector3 lineCenter;
        lineCenter = GetLineCenter(point1, point2);
        float radius2 = drawerEvklid.GetRadius(lineCenter, point1, false);
        float secondPartToUp = (point1.x + point2.x) / 2 - lineCenter.x;
        return new Vector3(secondPartToUp + lineCenter.x, MathF.Sqrt(radius2 - secondPartToUp * secondPartToUp));
    }
    public Vector3 GetRightPointOfLine(Vector3 point1, Vector3 point2)
    {
        Vector3 lineCenter = GetLineCenter(point1, point2);
        point1 -= lineCenter;
        float radius = (float)Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
        return lineCenter + new Vector3(radius, 0, 0);
    }

    public Vector3 GetEvklidCenterOfCircle(Vector3 center, Vector3 point)
    {
        // Returns the Euclidean centre of a circle, given its non-Euclidean centre and a point on
        // it; the expression equals ((px − cx)² + cy² + py²) / (2·py). Example: centre (0, 1) and
        // point (0, 2) give 5 / 4 = 1.25, a circle spanning y from 0.5 to 2. It divides by zero
        // when point.y is 0.
        return new Vector3(center.x, (2 * point.x * (point.x - center.x) + center.y * center.y + point.y * point.y + center.x * center.x - point.x * point.x) / (2 * point.y));
    }
    public Vector3 GetLineCenter(Vector3 point1, Vector3 point2)
    {
        
        // Returns the point on the x axis equally far from both points, solving (x − x1)² + y1² =
        // (x − x2)² + y2². Example: (0, 1) and (1, 1) give 0.5. Callers must rule out equal x
        // first, because the denominator is then zero.
        return new Vector3((point1.y * point1.y - point2.y * point2.y + point1.x * point1.x - point2.x * point2.x) / 2 / (point1.x - point2.x),0,0);
    }
    public void DrawLine(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        if (drawerEvklid.IsSmall(point1.x-point2.x))
        {
            drawerEvklid.DrawLine(point1, point2, lineRenderer);
        }
        else
        {
            Vector3 lineCenter = GetLineCenter(point1, point2);
            drawerEvklid.DrawArc(lineCenter, GetRightPointOfLine(point1, point2), GetLeftPointOfLine(point1, point2), lineRenderer);
        }
    }
    public void DrawArc(Vector3 center, Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        Vector3 drawCenter = GetEvklidCenterOfCircle(center, point1);
        drawerEvklid.DrawArc(drawCenter, point1, point2, lineRenderer);
    }
    public void DrawRay(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        if (drawerEvklid.IsSmall(point1.x - point2.x))
        {
            drawerEvklid.DrawRay(point1, point2, lineRenderer);
            return;
        }
        Vector3 lineCenter = GetLineCenter(point1, point2);
        // Going counter-clockwise from the right end to point1 covers the part of the semicircle
        // to the right of point1, where point2 lies. Otherwise the arc runs from point1 to the
        // left end.
        if (point1.x < point2.x)
        {
            drawerEvklid.DrawArc(lineCenter, GetRightPointOfLine(point1, point2), point1, lineRenderer);
        }
        else
        {
            drawerEvklid.DrawArc(lineCenter, point1, GetLeftPointOfLine(point1, point2), lineRenderer);
        }
    }
    public void DrawCircle(Vector3 center, Vector3 point,LineRenderer lineRenderer)
    {
        DrawArc(center, point, point, lineRenderer);
    }
    public void DrawSection(Vector3 point1, Vector3 point2, LineRenderer lineRenderer)
    {
        if (drawerEvklid.IsSmall(point1.x - point2.x))
        {
            drawerEvklid.DrawSection(point1,point2,lineRenderer);
            return;
        }
        Vector3 lineCenter;
        lineCenter = GetLineCenter(point1, point2);
        // On the upper semicircle the angle grows as x falls, so the arc starts at the point with
        // the larger x.
        if (point1.x < point2.x)
        {
            drawerEvklid.DrawArc(lineCenter, point2, point1, lineRenderer);
        }
        else
        {
            drawerEvklid.DrawArc(lineCenter, point1, point2, lineRenderer);
        }
    }
    public Vector3 MiddlePoint(Vector3 a, Vector3 b)
    {
        if (drawerEvklid.IsSmall(a.x - b.x))
        {
            // On a vertical line the midpoint's height is the geometric mean of the two heights,
            // since distance along such a line is the logarithm of their ratio.
            return new Vector3(a.x, MathF.Sqrt(a.y * b.y));
        }
        Vector3 center=GetLineCenter(a,b);
        // The tangents to the semicircle at a and b meet at peresech, and the result is the
        // semicircle's point at that x. A negative radicand means no such point exists, so the
        // method throws rather than return NaN.
        Line l1 = new Line(center,a).GetPerpendicular(a);
        Line l2 = new Line(center,b).GetPerpendicular(b);
        Vector3 peresech = Intersector.Intersect(l1,l2)[0];
        float dx = peresech.x - center.x;
        if (drawerEvklid.GetRadius(center, a, false) - dx * dx < 0)
        {
            throw new NotFiniteNumberException($"Середина отрезка между {a:0.0000} и {b:0.0000} дала сбой. Параметры: центр:{center:0.0000} касательные {l1} {l2} И их пересечение {peresech:0.0000}");
        }
        return new Vector3(peresech.x, MathF.Sqrt(drawerEvklid.GetRadius(center, a, false) - dx * dx));
    }
    public Vector3 DrawPerpendicular(Vector3 a, Vector3 b, Vector3 c, LineRenderer lineRenderer)
    {
        if (drawerEvklid.IsSmall(a.x - b.x))
        {
            // When ab is vertical, the perpendicular is the semicircle through c centred where ab
            // meets Line.Base. Its second point is taken at x = centre − r/2 and height r·√3/2.
            // Example: centre 0 and c (0, 2) give (−1, √3).
            Circle perpendicular = new Circle(Intersector.Intersect(new Line(a, b), Line.Base)[0], c);
            float leftEnd = perpendicular.x - perpendicular.r;
            float dx = (leftEnd - perpendicular.x) / 2;
            Vector3 drawPoint = new Vector3((perpendicular.x + leftEnd) / 2, MathF.Sqrt(perpendicular.r * perpendicular.r - dx * dx));
            DrawLine(drawPoint, c, lineRenderer);
            return drawPoint;
        }
        Vector3 lineCenter = GetLineCenter(a, b);
        if (drawerEvklid.IsSmall(c.x - lineCenter.x))
        {
            Vector3 upPoint = c + Vector3.up;
            DrawLine(upPoint, c, lineRenderer);
            return upPoint;
        }
        Circle circle = new Circle(lineCenter, a);
        Section section = new Section(lineCenter, c);
        // Intersecting the ray from lineCenter through c with a circle of radius r²/d inverts c in
        // the circle of ab. Any circle through a point and its inverse is orthogonal to the circle
        // of inversion, so the line through c and the upper intersection is the perpendicular.
        Circle circle1 = new Circle(lineCenter, circle.r * circle.r / section.Size());
        Vector3[] perec = Intersector.Intersect((Line)section, circle1);
        if (perec[0].y < 0)
        {
            (perec[1], perec[0]) = (perec[0], perec[1]);
        }
        // If the inverse equals c, then c lies on ab, and the perpendicular is centred where the
        // tangent at c meets Line.Base. Its top point is used, unless that top point is c itself;
        // then the r/2 point from the vertical case is taken instead.
        if (drawerEvklid.IsSmall(perec[0] - c))
        {
            Vector3 perpendicularCenter;
            try
            {
                perpendicularCenter = Intersector.Intersect(circle.GetTangentLines(perec[0])[0], Line.Base)[0];
            }
            catch
            {
                throw new NotFiniteNumberException($"Перпендикуляр как всегда ломается");
            }
            Circle perpendicular = new Circle(perpendicularCenter, c);
            Vector3 drawPoint = new Vector3(perpendicular.x, perpendicular.r);
            if (drawerEvklid.IsSmall(drawPoint - c))
            {
                float leftEnd = perpendicular.x - perpendicular.r;
                float dx = (leftEnd - perpendicular.x) / 2;
                drawPoint = new Vector3((perpendicular.x + leftEnd) / 2, MathF.Sqrt(perpendicular.r * perpendicular.r - dx * dx));
            }
            DrawLine(drawPoint, c, lineRenderer);
            return drawPoint;
        }
        else
        {
            DrawLine(perec[0], c, lineRenderer);
            return perec[0];
        }
    }
}

/*
 * Computes the intersection points of Line, Ray, Section, Circle and Arc shapes in the XY plane,
 * returning them as Vector3 arrays with z set to 0. A line's coefficients a, b, c describe a*x +
 * b*y + c = 0. Each case involving a circle is turned into a line expressed relative to the
 * circle's centre and solved by SupportIntersectWithCircleOnZeros, which shifts the results back
 * by the centre. Bounded shapes are handled by first intersecting their full line or circle and
 * then keeping only the points Container.Contain accepts for them. Mirrored overloads swap their
 * arguments, so either order gives the same points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace EvklidFunctions
{
    public static class Intersector
    {
        /// <summary>
        /// Solves the two line equations by Cramer's rule; for example x - 2 = 0 (1, 0, -2) and y -
        /// 3 = 0 (0, 1, -3) give x = 2, y = 3, e = 1, so the point is (2, 3).
        /// </summary>
        public static Vector3[] Intersect(Line a, Line b)
        {
            float x = a.b * b.c - b.b * a.c;
            float y = a.c * b.a - a.a * b.c;
            float e = a.a * b.b - a.b * b.a;
            DrawerEvklid drawer= new DrawerEvklid();
            Vector3 point = new Vector3(x / e, y / e, 0);
            // Parallel lines make e zero, so the division yields infinite or NaN coordinates, and
            // IsNormal decides whether such a point is returned.
            if (drawer.IsNormal(point, false))
            {
                return new Vector3[] { point };
            }
            return new Vector3[0];
        }

        public static Vector3[] Intersect(Circle c1, Circle c2)
        {

            float a= c2.x - c1.x;
            float b = c2.y - c1.y;
            float d = 2 * a;
            float e = 2 * b;
            float f = c2.r * c2.r - c1.r * c1.r - a * a - b * b;
            return SupportIntersectWithCircleOnZeros(c1, new Line(d, e, f)).ToArray();

        }
        public static Vector3[] Intersect(Circle c, Line l)
        {

            // Substituting x = x' + c.x and y = y' + c.y into a*x + b*y + c = 0 moves the constant
            // to c + a*c.x + b*c.y, which is the centre-relative form the helper needs.
            return SupportIntersectWithCircleOnZeros(c, new Line(l.a, l.b, l.c + l.a * c.x + l.b * c.y)).ToArray();

        }
        public static Vector3[] Intersect(Line l, Circle c)
        {
            return Intersect(c, l);
        }
        public static Vector3[] Intersect(Circle a, Arc b)
        {
            List<Vector3> points= new List<Vector3>();
            // The arc's full circle is intersected first, and only the points that lie on the arc
            // are kept.
            foreach (Vector3 point in Intersector.Intersect(a, (Circle)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Arc a, Circle b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Arc a, Arc b)
        {
            List<Vector3> points = new List<Vector3>();
            // The inner call resolves to Intersect(Arc, Circle), which already filters by arc a,
            // so this loop only needs to filter by arc b.
            foreach (Vector3 point in Intersector.Intersect(a, (Circle)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Arc a, Line l)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect((Circle)a, l))
            {
                if (Container.Contain(a, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Line l, Arc a)
        {
            return Intersector.Intersect(a, l);
        }
        public static Vector3[] Intersect(Section a, Section b)
        {
            List<Vector3> points = new List<Vector3>();
            // The inner call goes through Intersect(Section, Line) to Intersect(Line, Section),
            // which keeps points on a, and this loop then keeps those also on b.
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Arc a, Section b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Section a, Arc b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Circle a, Section b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Section a, Circle b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Line a, Section b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Section a, Line b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Circle a, Ray b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Ray a, Circle b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Arc a, Ray b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Ray a, Arc b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Line a, Ray b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Ray a, Line b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Section a, Ray b)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        public static Vector3[] Intersect(Ray a, Section b)
        {
            return Intersector.Intersect(b, a);
        }
        public static Vector3[] Intersect(Ray a, Ray b)
        {
            List<Vector3> points = new List<Vector3>();
            // As with two Sections, the inner call already filters by ray a, so only ray b is
            // checked here.
            foreach (Vector3 point in Intersector.Intersect(a, (Line)b))
            {
                if (Container.Contain(b, point, false))
                {
                    points.Add(point);
                }
            }
            return points.ToArray();
        }
        /// <summary>
        /// Expects the line in coordinates relative to the circle's centre, so the circle is x² +
        /// y² = r². Returns zero, one or two points already shifted back by the centre; two points
        /// come ordered by x and then y.
        /// </summary>
        private static List<Vector3> SupportIntersectWithCircleOnZeros(Circle c, Line l)
        {
            float D1, D2;
            List<Vector3> points;
            float x;
            float y;
            float a;
            float b;
            // A zero a means the line is horizontal, y = -c/b, so each x is ±sqrt(r² - y²). For y
            // = 3 and r = 5 this gives (-4,3) and (4,3), already in ascending x. This branch has
            // no tolerance, so only an exact zero gives a tangent point.
            if (l.a == 0)
            {
                a = -l.c/l.b;
                b = c.r * c.r - a*a;
                if (b < 0)
                {
                    return new List<Vector3>();
                }
                if (b == 0)
                {
                    List<Vector3> points1 = new List<Vector3>();
                    points1.Add(new Vector3(c.x, a + c.y, 0));
                    return points1;
                }
                List<Vector3> points2 = new List<Vector3>();
                points2.Add(new Vector3(c.x - MathF.Sqrt(b), a + c.y, 0));
                points2.Add(new Vector3(c.x + MathF.Sqrt(b), a + c.y, 0));
                return points2;
            }
            // D2 / D1 equals r² minus the squared distance from the centre to the line, so its
            // sign tells whether the line misses, touches or crosses the circle.
            D1 = (l.a * l.a + l.b * l.b);
            D2 = D1 * c.r * c.r - l.c * l.c;
            // Values of D2 near zero are snapped to zero so that a nearly tangent line returns one
            // point instead of none or two almost equal ones.
            if (Mathf.Abs(D2) < 0.0001f)
            {
                D2 = 0;
            }
            if (D2 < 0 || D1 == 0)
            {
                return new List<Vector3>();
            }
            points = new List<Vector3>();
            // The foot of the perpendicular is (-a*c, -b*c) / D1, and each crossing lies sqrt(D2)
            // / D1 along the direction (b, -a) from it. For the line x - 3 = 0 and r = 5, D1 = 1,
            // D2 = 16, and the points are (3,-4) and (3,4).
            x = (-l.a * l.c + l.b * MathF.Sqrt(D2)) / D1;
            y = (- l.b * l.c - l.a * MathF.Sqrt(D2)) / D1;
            points.Add(new Vector3(x, y, 0));
            if (D2 == 0)
            {
                // The tangent case returns early, so its single point must be shifted by the
                // centre here.
                points[0] += new Vector3(c.x, c.y, 0);
                return points;
            }
            x = (-l.a * l.c - l.b * MathF.Sqrt(D2)) / D1;
            y = (-l.b * l.c + l.a * MathF.Sqrt(D2)) / D1;
            points.Add(new Vector3(x, y, 0));
            for (int i = 0; i < points.Count; i ++)
            {
                points[i] += new Vector3(c.x, c.y, 0);
            }
            // Sorting by x and then y makes the order of the two points depend only on their
            // positions and not on the signs of the line's coefficients; for (3,-4) and (3,4) no
            // swap happens.
            if (points[0].x > points[1].x)
            {
                (points[0], points[1]) = (points[1], points[0]);
            }
            else if (points[0].x == points[1].x && points[0].y > points[1].y)
            {
                (points[0], points[1]) = (points[1], points[0]);
            }
            return points;
        }
    }
}

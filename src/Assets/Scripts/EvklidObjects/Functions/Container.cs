/*
 * Point-membership tests for lines, sections, arcs, circles and rays. Each test first checks the
 * object's implicit equation within a fixed 0.0001 tolerance, then checks bounds. Section and ray
 * tests can skip the equation check when the caller already knows the point is on the carrier
 * line.
 */
using System;
using UnityEngine;

namespace EvklidFunctions
{
    public static class Container
    {
        public static bool IsSmall(float x)
        {
            return MathF.Abs(x) < 0.0001f;
        }
        public static bool IsSmall(double x)
        {
            return Math.Abs(x) < 0.0001;
        }
        public static bool Contain(Line a, Vector3 b)
        {
            // The residual is not normalized by the length of (a, b), so the effective distance
            // tolerance shrinks as the coefficients grow.
            return IsSmall(a.a * b.x + a.b * b.y + a.c);
        }
        public static bool Contain(Section a, Vector3 b, bool checkLine = true)
        {
            if (checkLine && !Container.Contain((Line)a, b))
            {
                return false;
            }
            // Relies on Section ordering start before finish by x, or by y when vertical, so the
            // range test needs no min/max. Non-vertical sections compare only x.
            if (a.start.x != a.finish.x)
            {
                return b.x <= a.finish.x && b.x >= a.start.x;
            }
            return b.y >= a.start.y && b.y <= a.finish.y;
        }
        public static bool Contain(Arc a, Vector3 b, bool checkCircle = true)
        {
            // UpdateRadian is called first so rad1 and rad2 are current before they are compared.
            a.UpdateRadian();
            DrawerEvklid drawer = new DrawerEvklid();
            float rad = drawer.GetRadian(a.Center, b);
            // Lifting angles below rad1 by 2π handles arcs that cross zero; with rad1=5.5 and
            // rad2=7, a point at 0.5 becomes 6.78 and is inside.
            if (rad < a.rad1)
            {
                rad += 2 * MathF.PI;
            }
            if (checkCircle)
            {
                return Container.Contain((Circle)a, b) && a.rad1 <= rad && rad <= a.rad2;

            }
            return a.rad1 <= rad && rad <= a.rad2;
        }
        public static bool Contain(Circle c, Vector3 point)
        {
            float x = c.x - point.x;
            float y = c.y - point.y;
            // Compares squared distance to r² to avoid a square root.
            return IsSmall(x * x + y * y - c.r * c.r);
        }
        public static bool Contain(Ray r, Vector3 point, bool checkLine = true)
	    {
            if (checkLine && !Container.Contain((Line)r, point))
            {
                return false;
            }
            // The side of the start is picked by the sign of direction.x; y is used only when the
            // ray is vertical.
            if (r.direction.x > 0)
            {
                return point.x >= r.start.x;
            }
            if (r.direction.x < 0)
            {
                return point.x <= r.start.x;
            }
            if (r.direction.y > 0)
            {
                return point.y >= r.start.y;
            }
            return point.y <= r.start.y;
        }
    }
}

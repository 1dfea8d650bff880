/*
 * Models a circle by its center coordinates and radius in the xy plane, and finds the tangent
 * lines from a point. Tangents come from intersecting the circle with a helper circle built on the
 * segment from the point to the center.
 */
using System;
using UnityEngine;

namespace EvklidFunctions
{
    public class Circle: EvklidObject
    {
        public float x, y, r;
        public Vector3 Center
        {
            get
            {
                return new Vector3(x, y, 0);
            }
        }

        public Circle(Vector3 center, float radius)
        {
            x = center.x;
            y = center.y;
            r = radius;
        }
        /// <summary>
        /// The radius is the center-to-point distance using only x and y, so any z difference is
        /// ignored.
        /// </summary>
        public Circle(Vector3 center, Vector3 point) : this(center, MathF.Sqrt(MathF.Pow((center - point).x, 2) + MathF.Pow((center - point).y, 2)))
        {

        }

        public override string ToString()
        {
            return $"Circle center on {Center} with r={r}";
        }

        public Line[] GetTangentLines(Vector3 point)
        {
            Vector3 middle = new Section(point, Center).GetMiddle();
            // For a point on the circle (within tolerance), the only tangent is the perpendicular
            // to the radius at that point.
            if (Container.Contain(this, point))
            {
                return new Line[] { new Line(point, Center).GetPerpendicular(point) };
            }
            // The helper circle is centered at the midpoint and passes through the center, so its
            // touching points see a right angle. For example, center (0,0), r=1 and point (2,0)
            // give middle (1,0) with radius 1, meeting the circle at (0.5, ±0.866).
            Vector3[] points = Intersector.Intersect(this, new Circle(middle, Center));
            Line[] lines = new Line[points.Length];
            for (int i = 0; i< points.Length; i++)
            {
                lines[i] = new Line(points[i], point);
            }

            return lines;
        }
    }
}

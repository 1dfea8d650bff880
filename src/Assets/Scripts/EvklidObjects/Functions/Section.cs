/*
 * Represents a line segment built on the line through its two endpoints. The endpoints are stored
 * in a fixed order, and it provides the midpoint, the perpendicular bisector and the length.
 */
using System;
using UnityEngine;
namespace EvklidFunctions
{
    public class Section : Line
    {
        public Vector3 start, finish;
        public Section(Vector3 point1, Vector3 point2) : base(point1, point2)
        {

            // Endpoints are ordered so that start has the smaller x, or the smaller y when x is
            // equal; Container.Contain depends on this order.
            if (point1.x > point2.x)
            {
                start = point2;
                finish = point1;
            }
            else if (point1.x == point2.x)
            {
                if (point1.y > point2.y)
                {
                    start = point2;
                    finish = point1;
                }
                else
                {
                    start = point1;
                    finish = point2;
                }
            }
            else
            {
                start = point1;
                finish = point2;
            }
        }

        public Vector3 GetMiddle()
        {
            return new Vector3((start.x + finish.x) / 2, (start.y + finish.y) / 2, 0);
        }

        public Line GetMiddlePerpendicular()
        {
            // The perpendicular through the midpoint is the perpendicular bisector of the segment.
            return GetPerpendicular(GetMiddle());
        }

        /// <summary>
        /// With doSqrt false it returns the squared length; (0,0) to (3,4) gives 25 instead of 5.
        /// </summary>
        public float Size(bool doSqrt=true)
        {
            float pow = (finish - start).x * (finish - start).x + (finish - start).y * (finish - start).y;
            if (doSqrt)
            {
                return MathF.Sqrt(pow);
            }
            return pow;
        }
    }
}

/*
 * A ray is a Line through two points, plus a start point and a direction vector from the first
 * point to the second. Container uses the direction's signs to decide which side of the start
 * belongs to the ray.
 */
using UnityEngine;
namespace EvklidFunctions
{
    public class Ray : Line
    {
        public Vector3 start, direction;
        
        public Ray(Vector3 point1, Vector3 point2) : base(point1, point2)
        {
            start = point1;
            direction = point2 - point1;
        }
        public override string ToString()
        {
            return $"Ray({a}x + {b}y + {c} = 0) with start = {start} direction = {direction}";
        }
    }
}

/*
 * Represents a line as a*x + b*y + c = 0, with coefficients kept so that c is not negative. It can
 * build perpendicular and parallel lines through a given point.
 */
using UnityEngine;
namespace EvklidFunctions
{
    public class Line : EvklidObject
    {
        public float a, b, c;
        public Line(float a, float b, float c)
        {
            // Flipping all three signs keeps the same line while making c ≥ 0; when c is 0 the
            // signs are left as given.
            if (c < 0)
            {
                a *= -1;
                b *= -1;
                c *= -1;
            }
            this.a = a;
            this.b = b;
            this.c = c;

        }
        /// <summary>
        /// Two-point form; for (0,0) and (1,1) it gives a=-1, b=1, c=0, i.e. y = x.
        /// </summary>
        public Line(Vector3 a, Vector3 b) : this(a.y - b.y, b.x - a.x, a.x * b.y - a.y * b.x)
        {
        }
        
        public Line GetPerpendicular(Vector3 point)
        {
            // a == 0 means a horizontal line, so the perpendicular is the vertical line x =
            // point.x.
            if (a == 0)
            {
                return new Line(1, 0, -point.x);
            }
            if (b == 0)
            {
                return new Line(0, 1, -point.y);
            }
            // Swapping the coefficients gives the normal direction, and c is chosen so the point
            // satisfies the equation: -b·px + a·py + b·px - a·py = 0.
            return new Line(-b, a, b* point.x - a* point.y);
        }
        public override string ToString()
        {
            return $"Line {a}*x + {b}*y + {c}";
        }
        static public Line Base
        {
            get
            {
                return new Line(0,1,0);
            }
        }
        public Line GetParalelLine(Vector3 point)
        {
            // Keeps the same normal (a, b) and solves c so that the point lies on the new line.
            return new Line(a,b, -a*point.x - b*point.y);
        }
    }
}

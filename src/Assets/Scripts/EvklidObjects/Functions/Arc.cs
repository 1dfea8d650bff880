using System;
using UnityEngine;

namespace EvklidFunctions
{
    public class Arc : Circle
    {
        public Vector3 point1, point2;
        public float rad1, rad2;

        public Arc(Vector3 center, Vector3 point1, Vector3 point2) : base(center, point1)
        {
            this.point1 = point1;
            this.point2 = point2;
        }

        /// <summary>
        /// Углы начала и конца дуги; дуга идёт против часовой стрелки от point1 к point2.
        /// </summary>
        public void UpdateRadian()
        {
            DrawerEvklid drawer = new DrawerEvklid();
            rad1 = drawer.GetRadian(Center, point1);
            rad2 = drawer.GetRadian(Center, point2);
            if (rad2 <= rad1)
            {
                rad2 += 2 * MathF.PI;
            }
        }
    }
}

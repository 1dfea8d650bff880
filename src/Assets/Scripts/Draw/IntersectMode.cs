/*
 * Finds where two chosen figures (circle, arc, section, line or ray) cross and places points
 * there. ToEvklidObjects turns each figure's stored parameters into a Euclidean shape. A
 * near-vertical line, section or ray stays straight, and any other becomes an arc around the
 * centre drawerLobachevskiy gives. Intersect then calls the Intersector overload for that pair.
 * draw puts this mode's own point on the first usable crossing, while init adds a companion point
 * whose drawOtherPoint takes the second crossing, so both rely on Intersect returning crossings in
 * the same order and both store their result in parameters[2][0].
 */
using EvklidFunctions;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Ray = EvklidFunctions.Ray;

public class IntersectMode: DrawMode
{
    /// <summary>
    /// Each of the two inputs may be any of the five curve kinds, given as a flag set, and the
    /// result is a point; ToEvklidObjects still needs each actual type to be exactly one of these
    /// flags.
    /// </summary>
    public IntersectMode() : base(new GetObjectType[] { GetObjectType.circle | GetObjectType.arc | GetObjectType.section | GetObjectType.line | GetObjectType.ray, GetObjectType.circle | GetObjectType.arc | GetObjectType.section | GetObjectType.line | GetObjectType.ray }, GetObjectType.point)
    {

    }

    #region 3 overrides
    public override void draw(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        (EvklidObject[] obj, string[] strings) = ToEvklidObjects(parameters, types);
        // Crossings that drawerEvklid.IsNormal rejects are dropped before choosing, so the index
        // used below counts only usable points; e.g. if Intersect returns two points and the first
        // is rejected, this point takes what was the second.
        List<Vector3> points = new List<Vector3>();
        foreach (Vector3 point in Intersect(obj, strings))
        {
            if (drawerEvklid.IsNormal(point))
                points.Add(point);
        }
        // With no usable crossing, draw throws NotFiniteNumberException, and the object's position
        // and parameters[2][0] keep their previous values.
        if (points.Count == 0) throw new NotFiniteNumberException("no intersection");
        // The same value goes to the object's local position and to parameters[2][0], where
        // getStandardPoints reads it.
        gameObject.transform.localPosition = parameters[2][0] = points[0];       
    }
    public override void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Grows parameters to three slots while keeping the two input figures in slots 0 and 1;
        // slot 2 gets room for one point, and Array.Resize creates that array if the slot is still
        // null.
        Array.Resize<Vector3[]>(ref parameters, 3);
        Array.Resize<Vector3>(ref parameters[2], 1);
        // The companion point is created at (0, -100, 0) with CanMove.not, is passed this mode's
        // input types and game objects, and is drawn by drawOtherPoint and initialised by
        // initOtherPoint.
        UpdateScriptSupport otherPoint = new UpdateScriptSupport(pointGetter.create(new Vector3(0, -100, 0), CanMove.not), drawOtherPoint, types, getStandardPoints, GetObjectType.point, gameObjects, initOtherPoint);
        script.Add(otherPoint);
    }
    /// <summary>
    /// Gives the companion point's parameters the same three-slot shape that init gives this
    /// mode's, since drawOtherPoint writes parameters[2][0].
    /// </summary>
    private void initOtherPoint(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        Array.Resize<Vector3[]>(ref parameters, 3);
        Array.Resize<Vector3>(ref parameters[2], 1);
    }
    #endregion
    #region additional function if need use to create again when update called
    public void drawOtherPoint(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        (EvklidObject[] obj, string[] strings) = ToEvklidObjects(parameters, types);
        List<Vector3> points = new List<Vector3>();
        foreach (Vector3 point in Intersect(obj, strings))
        {
            if (drawerEvklid.IsNormal(point))
                points.Add(point);
        }
        // With only one usable crossing, draw still places the main point but this companion
        // throws NotFiniteNumberException.
        if (points.Count < 2) throw new NotFiniteNumberException("no intersection");
        gameObject.transform.localPosition = parameters[2][0] = points[1];
    }
    #endregion
    #region Additional functional that need here 
    /// <summary>
    /// Builds one shape and one text tag for each of the first two parameter sets and types; the
    /// tag tells Intersect which cast to make. An unknown type logs a message and makes the whole
    /// result (null, null).
    /// </summary>
    private (EvklidObject[] obj, string[] strings) ToEvklidObjects(Vector3[][] parameters, GetObjectType[] types)
    {
        EvklidObject[] evklidObject = new EvklidObject[2];
        string[] type = new string[2]; 
        for (int i = 0; i < 2; i++) {
            GetObjectType getObjectType = types[i];
            if (getObjectType == GetObjectType.circle)
            {
                evklidObject[i] = new Circle(drawerLobachevskiy.GetEvklidCenterOfCircle(parameters[i][0], parameters[i][1]), parameters[i][1]);
                type[i] = "circle";
            }
            else if (getObjectType == GetObjectType.arc)
            {
                evklidObject[i] = new Arc(drawerLobachevskiy.GetEvklidCenterOfCircle(parameters[i][0], parameters[i][1]), parameters[i][1], parameters[i][2]);
                type[i] = "arc";
            }
            else if (getObjectType == GetObjectType.line)
            {
                // A line whose two points have almost the same x stays a straight Euclidean Line;
                // the continue skips the arc conversion below.
                if (drawerEvklid.IsSmall((parameters[i][0].x - parameters[i][1].x)))
                {
                    evklidObject[i] = new Line(parameters[i][0], parameters[i][1]);
                    type[i] = "line";
                    continue;
                }

                // Otherwise the line becomes an arc around the centre from GetLineCenter, passed
                // the point GetRightPointOfLine gives first and the one GetLeftPointOfLine gives
                // second.
                Vector3 center = drawerLobachevskiy.GetLineCenter(parameters[i][0], parameters[i][1]);
                evklidObject[i] = new Arc(center, drawerLobachevskiy.GetRightPointOfLine(parameters[i][0], parameters[i][1]), drawerLobachevskiy.GetLeftPointOfLine(parameters[i][0], parameters[i][1]));
                type[i] = "arc";
            }
            else if (getObjectType == GetObjectType.section)
            {
                if (drawerEvklid.IsSmall((parameters[i][0].x - parameters[i][1].x)))
                {
                    evklidObject[i] = new Section(parameters[i][0], parameters[i][1]);
                    type[i] = "section";
                    continue;
                }

                Vector3 center = drawerLobachevskiy.GetLineCenter(parameters[i][0], parameters[i][1]);
                // Passes the end with the larger x first, as in the line case; e.g. ends at x = 1
                // and x = 3 give Arc(center, the x = 3 end, the x = 1 end).
                if (parameters[i][0].x < parameters[i][1].x){
                    evklidObject[i] = new Arc(center, parameters[i][1], parameters[i][0]);
                } else
                {
                    evklidObject[i] = new Arc(center, parameters[i][0], parameters[i][1]);
                }
                type[i] = "arc";
            }
            else if (getObjectType == GetObjectType.ray)
            {
                if (drawerEvklid.IsSmall((parameters[i][0].x - parameters[i][1].x)))
                {
                    evklidObject[i] = new Ray(parameters[i][0], parameters[i][1]);
                    type[i] = "ray";
                    continue;
                }

                Vector3 center = drawerLobachevskiy.GetLineCenter(parameters[i][0], parameters[i][1]);
                // The ray keeps its start parameters[i][0] as one end of the arc and is cut at the
                // line end on the side of its second point: the right end when the second point
                // has the larger x, else the left end; the right-hand end is again passed first.
                if (parameters[i][0].x < parameters[i][1].x)
                {
                    evklidObject[i] = new Arc(center, drawerLobachevskiy.GetRightPointOfLine(parameters[i][0], parameters[i][1]), parameters[i][0]);
                }
                else
                {
                    evklidObject[i] = new Arc(center, parameters[i][0], drawerLobachevskiy.GetLeftPointOfLine(parameters[i][0], parameters[i][1]));
                }
                type[i] = "arc";
            }
            else {
                Debug.Log("Для пересечения выбран неизвестный тип");
                return (null, null);
            }
        }
        return (evklidObject, type);
    }
    /// <summary>
    /// Dispatches on the two tags from ToEvklidObjects, casting each shape to the class its tag
    /// names and calling the Intersector overload for that ordered pair, so all 25 combinations of
    /// the five tags are covered. The order of the returned points is whatever that overload gives,
    /// and draw and drawOtherPoint index into it. A tag outside the five throws ArgumentException.
    /// </summary>
    private Vector3[] Intersect(EvklidObject[] obj, string[] types)
    {
        if (types[0] == "circle")
        {
            Circle circle = (Circle)obj[0];
            if (types[1] == "circle")
            {
                Circle circle1 = (Circle)obj[1];
                return Intersector.Intersect(circle, circle1);
            }
            else if (types[1] == "arc")
            {
                Arc arc1 = (Arc)obj[1];
                return Intersector.Intersect(circle, arc1);
            }
            else if (types[1] == "section")
            {
                Section section = (Section)obj[1];
                return Intersector.Intersect(circle, section);
            }
            else if (types[1] == "line")
            {
                Line line = (Line)obj[1];
                return Intersector.Intersect(circle, line);
            }
            else if (types[1] == "ray")
            {
                Ray ray = (Ray)obj[1];
                return Intersector.Intersect(circle, ray);
            }
            else
            {
                throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
            }

        }
        else if (types[0] == "arc")
        {
            Arc arc = (Arc)obj[0];
            if (types[1] == "circle")
            {
                Circle circle = (Circle)obj[1];
                return Intersector.Intersect(arc, circle);
            }
            else if (types[1] == "arc")
            {
                Arc arc1 = (Arc)obj[1];
                return Intersector.Intersect(arc, arc1);
            }
            else if (types[1] == "section")
            {
                Section section = (Section)obj[1];
                return Intersector.Intersect(arc, section);
            }
            else if (types[1] == "line")
            {
                Line line = (Line)obj[1];
                return Intersector.Intersect(arc, line);
            }
            else if (types[1] == "ray")
            {
                Ray ray = (Ray)obj[1];
                return Intersector.Intersect(arc, ray);
            }
            else
            {
                throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
            }

        }
        else if (types[0] == "section")
        {
            Section section = (Section)obj[0];
            if (types[1] == "circle")
            {
                Circle circle = (Circle)obj[1];
                return Intersector.Intersect(section, circle);
            }
            else if (types[1] == "arc")
            {
                Arc arc1 = (Arc)obj[1];
                return Intersector.Intersect(section, arc1);
            }
            else if (types[1] == "section")
            {
                Section section1 = (Section)obj[1];
                return Intersector.Intersect(section, section1);
            }
            else if (types[1] == "line")
            {
                Line line = (Line)obj[1];
                return Intersector.Intersect(section, line);
            }
            else if (types[1] == "ray")
            {
                Ray ray = (Ray)obj[1];
                return Intersector.Intersect(section, ray);
            }
            else
            {
                throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
            }

        }
        else if (types[0] == "line")
        {
            Line line = (Line)obj[0];
            if (types[1] == "circle")
            {
                Circle circle = (Circle)obj[1];
                return Intersector.Intersect(line, circle);
            }
            else if (types[1] == "arc")
            {
                Arc arc1 = (Arc)obj[1];
                return Intersector.Intersect(line, arc1);
            }
            else if (types[1] == "section")
            {
                Section section = (Section)obj[1];
                return Intersector.Intersect(line, section);
            }
            else if (types[1] == "line")
            {
                Line line1 = (Line)obj[1];
                return Intersector.Intersect(line, line1);
            }
            else if (types[1] == "ray")
            {
                Ray ray = (Ray)obj[1];
                return Intersector.Intersect(line, ray);
            }
            else
            {
                throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
            }

        }
        else if (types[0] == "ray")
        {
            Ray ray = (Ray)obj[0];
            if (types[1] == "circle")
            {
                Circle circle = (Circle)obj[1];
                return Intersector.Intersect(ray, circle);
            }
            else if (types[1] == "arc")
            {
                Arc arc1 = (Arc)obj[1];
                return Intersector.Intersect(ray, arc1);
            }
            else if (types[1] == "section")
            {
                Section section = (Section)obj[1];
                return Intersector.Intersect(ray, section);
            }
            else if (types[1] == "line")
            {
                Line line = (Line)obj[1];
                return Intersector.Intersect(ray, line);
            }
            else if (types[1] == "ray")
            {
                Ray ray1 = (Ray)obj[1];
                return Intersector.Intersect(ray, ray1);
            }
            else
            {
                throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
            }

        }
        else
        {
            throw new ArgumentException("в types какая-та фигня: " + types[0] + " " + types[1]);
        }
    }
    #endregion
    #region standard points
    /// <summary>
    /// Reports the point draw stores in parameters[2][0]; until a draw succeeds it holds the zero
    /// vector if init created the slot.
    /// </summary>
    protected override Vector3[] getStandardPoints(ref Vector3[][] parameters, GetObjectType[] types)
    {
        return new Vector3[] { parameters[2][0] };
    }
    #endregion
}

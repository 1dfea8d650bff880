/*
 * Common base of the tool modes: it supplies a PointGetter and a CoordsTransformator, and Update
 * and Finish do nothing unless overridden.
 */
using UnityEngine;

public class BaseMode
{
    protected CoordsTransformator coordsTransformator;
    protected PointGetter pointGetter;
    public BaseMode(){
        coordsTransformator = new CoordsTransformator();
        pointGetter = new PointGetter();
    }
    public virtual void Finish() { }
    public virtual void Update() { }
}

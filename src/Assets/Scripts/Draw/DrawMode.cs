/*
 * Base class for tools that build a new figure from a fixed sequence of picked objects. On each
 * left click, Update asks ObjectsGetter for an object of the type expected at slot now, then
 * records its type, object and standard points in the parallel arrays types, gameObjects and
 * parameters. Once all n slots are filled, AddToUpdateScript hands the subclass's draw, init and
 * getStandardPoints to the UpdateScript together with a fresh renderer object. Finish then
 * deselects the picked points and resets the slots for the next figure.
 */
using EvklidFunctions;
using System;
using UnityEngine;

public class DrawMode : BaseMode
{
    protected int n;
    protected DrawerLobachevskiy drawerLobachevskiy;
    private bool canTwice;
    private GetObjectType name;
    protected DrawerEvklid drawerEvklid;
    protected UpdateScript script;
    /// <summary>
    /// Index of the next slot to fill, from 0 to n; Finish resets it to 0.
    /// </summary>
    private int now;
    protected GetObjectType[] types;
    private GameObject lineRendererOriginal;
    private Transform lineRendererContainerTransform;
    protected Vector3[][] parameters;
    protected GameObject[] gameObjects;
    private ObjectsGetter objectsGetter;
    private GetObjectType[] GetObjectTypes;
    public override void Update()
    {
        if(!Input.GetMouseButtonDown(0))
        {
            return;
        }
        GameObject go;
        bool found;
        go = objectsGetter.getOne(Input.mousePosition, GetObjectTypes[now], out found);
        if (!found)
        {
            return;
        }
        // found can be true while the object is null; only in that case, and only for a slot that
        // accepts points, a point is requested from pointGetter at the cursor.
        if (go == null && GetObjectTypes[now].HasFlag(GetObjectType.point))
        {
            go = pointGetter.get(Input.mousePosition, true, CanMove.any);
        }
        if(go == null)
        {
            return;
        }
        gameObjects[now] = go;
        WhatIsThat whatIsThat = go.GetComponent<WhatIsThat>();
        Vector3[] currentStandardPoints = whatIsThat.standardPoints;
        bool contains;
        types[now] = whatIsThat.what;
        if (types[now] == GetObjectType.point)
        {
            go.GetComponent<SelectPoint>().Select();
        }
        // Unless canTwice is set, a pick is dropped when two conditions hold: an earlier slot's
        // type flags are all contained in the new type, and every standard point agrees within
        // 0.0001. This stops one object from filling two slots; arrays of different lengths count
        // as different.
        if (!canTwice)
        {
            for (int i = 0; i < now; ++i)
            {
                if ((types[now]&types[i])==types[i])
                {
                    contains = true;
                    if (parameters[i].Length == currentStandardPoints.Length)
                    {
                        for (int j = 0; j < currentStandardPoints.Length; ++j)
                        {
                            if (!drawerEvklid.IsSmall(parameters[i][j] - currentStandardPoints[j]))
                            {
                                contains = false;
                                break;
                            }
                        }
                        if (contains)
                        {
                            return;
                        }
                    }
                }
            }
        }
        parameters[now]=currentStandardPoints;
        ++now;
        if (now == n)
        {
            AddToUpdateScript();
            Finish();
        }
        return;
    }
    protected void AddToUpdateScript()
    {
        UpdateScriptSupport support;
        // A figure that is itself a point gets a non-movable point object created at (0, -100, 0).
        // Any other figure gets a cloned LineRenderer object.
        if (name == GetObjectType.point)
        {
            support = new UpdateScriptSupport(
                pointGetter.create(new Vector3(0, -100, 0), CanMove.not),
                draw, types, getStandardPoints, name, gameObjects, init
            );
        }
        else
        {
            support = new UpdateScriptSupport(getNewLineRenderer(), draw, types, getStandardPoints, name, gameObjects, init);
        }
        script.Add(support);
    }
    public override void Finish()
    {
        // Only filled slots are deselected, but every slot is cleared, so a half-picked figure is
        // discarded as well.
        for (int i = 0; i < n; ++i)
        {
            if (parameters[i] != null)
            {
                SelectPoint x;
                x = gameObjects[i].gameObject.GetComponent<SelectPoint>();
                if (x != null)
                {
                    x.DeSelect();
                }
            }
            parameters[i] = null;
            gameObjects[i] = null;
        }
        now = 0;
    }
    protected GameObject getNewLineRenderer()
    {
        return GameObject.Instantiate(lineRendererOriginal, Vector3.zero, Quaternion.identity, lineRendererContainerTransform);
    }
    public virtual void draw(ref Vector3[][] parameters,LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types,ref System.Object[] other)
    {
        Debug.LogError("Draw method must be overrided!");
    }
    public virtual void init(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref System.Object[] other, GameObject[] gameObjects)
    {
    }
    protected virtual Vector3[] getStandardPoints(ref Vector3[][] parameters,GetObjectType[] types)
    {
        Debug.LogError("GetStandardPoints method must be overrided!");
        return null;
    }
    /// <summary>
    /// The constructor looks up Containers/LineRenderer, Objects/LineRenderer and MyUpdater by
    /// name, so those scene objects must exist whenever a mode is built.
    /// </summary>
    public DrawMode(GetObjectType[] getObjectTypes, GetObjectType name, bool canTwice = false)
    {
        n = getObjectTypes.Length;
        this.name = name;
        this.canTwice = canTwice;
        GetObjectTypes = getObjectTypes;
        now = 0;
        parameters = new Vector3[n][];
        for(int i=0; i<n; ++i)
        {
            parameters[i] = null;
        }
        objectsGetter = new ObjectsGetter();
        lineRendererContainerTransform = GameObject.Find("Containers/LineRenderer").GetComponent<Transform>();
        lineRendererOriginal = GameObject.Find("Objects/LineRenderer");
        drawerEvklid = new DrawerEvklid();
        drawerLobachevskiy = new DrawerLobachevskiy();
        script = GameObject.Find("MyUpdater").GetComponent<UpdateScript>();
        types = new GetObjectType[n];
        gameObjects = new GameObject[n];
    }
}

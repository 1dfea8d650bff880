/*
 * Keeps one constructed object in step with the objects it was built from. The constructor copies
 * the input types and objects, reads their standard points and passes them to the init delegate.
 * Each Update rereads those points, calls draw, stores the result of getStandardPoints on
 * WhatIsThat and rebakes the line into the collider mesh. A false result makes UpdateScript drop
 * this support.
 */
using System;
using UnityEngine;

/// <summary>
/// Один построенный объект: каждый кадр перерисовывается по точкам тех объектов, на которых построен.
/// </summary>
public class UpdateScriptSupport
{
    private GameObject gameObject;
    private WhatIsThat whatIsThat;
    private LineRenderer lineRenderer;
    private MeshCollider meshCollider;
    private Mesh mesh = new Mesh();
    private DrawFuncDelegat draw;
    private GetStandardPointsDelegat getStandardPoints;
    private GetObjectType[] types;
    private GameObject[] gameObjects;
    private Vector3[][] parameters;
    /// <summary>
    /// Starts empty. Init and draw receive it by ref, so whatever they store here lasts from frame
    /// to frame.
    /// </summary>
    private object[] other = new object[0];

    public UpdateScriptSupport(GameObject gameObject, DrawFuncDelegat draw, GetObjectType[] types, GetStandardPointsDelegat getStandardPoints, GetObjectType name, GameObject[] gameObjects, InitFuncDelegat init)
    {
        this.gameObject = gameObject;
        this.draw = draw;
        this.getStandardPoints = getStandardPoints;
        // Clones keep later changes to the caller's arrays from altering this object's inputs.
        this.types = (GetObjectType[])types.Clone();
        this.gameObjects = (GameObject[])gameObjects.Clone();
        whatIsThat = gameObject.GetComponent<WhatIsThat>();
        whatIsThat.what = name;
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        meshCollider = gameObject.GetComponent<MeshCollider>();
        parameters = new Vector3[this.gameObjects.Length][];
        ReadParameters();
        init(ref parameters, lineRenderer, gameObject, this.types, ref other, this.gameObjects);
    }

    private void ReadParameters()
    {
        for (int i = 0; i < gameObjects.Length; ++i)
        {
            parameters[i] = gameObjects[i].GetComponent<WhatIsThat>().standardPoints;
        }
    }

    /// <summary>
    /// Перерисовывает объект; false, когда он или то, на чём он построен, удалён.
    /// </summary>
    public bool Update()
    {
        // A destroyed input compares equal to null, so deleting any input also deletes this object
        // and ends its updates.
        if (gameObject == null || Array.Exists(gameObjects, input => input == null))
        {
            GameObject.Destroy(gameObject);
            return false;
        }
        // An inactive input only hides this object. The support stays, so the object can reappear
        // when the input is shown again.
        if (Array.Exists(gameObjects, input => !input.activeSelf))
        {
            gameObject.SetActive(false);
            return true;
        }
        ReadParameters();
        try
        {
            draw(ref parameters, lineRenderer, gameObject, types, ref other);
        }
        catch (NotFiniteNumberException)
        {
            gameObject.SetActive(false);
            return true;
        }
        gameObject.SetActive(true);
        whatIsThat.standardPoints = getStandardPoints(ref parameters, types);
        if (lineRenderer != null)
        {
            // Rebaking keeps clicks on the collider in step with the line as just drawn.
            lineRenderer.BakeMesh(mesh);
            meshCollider.sharedMesh = mesh;
        }
        return true;
    }
}

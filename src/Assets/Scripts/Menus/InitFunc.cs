/*
 * Delegate shape for initialization routines, which also receive related game objects.
 */
using UnityEngine;

public delegate void InitFuncDelegat(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects);

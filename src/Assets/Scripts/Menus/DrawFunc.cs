/*
 * Delegate shape for drawing routines working on grouped parameter points.
 */
using UnityEngine;

public delegate void DrawFuncDelegat(ref Vector3[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);

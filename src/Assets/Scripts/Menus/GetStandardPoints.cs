/*
 * Delegate shape that computes points from grouped parameters and object kinds.
 */
using UnityEngine;

public delegate Vector3[] GetStandardPointsDelegat(ref Vector3[][] parameters, GetObjectType[] types);

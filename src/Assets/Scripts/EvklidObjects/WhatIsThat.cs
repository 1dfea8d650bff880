/*
 * Holds per-object data that other scripts set and read: its kind, its standard points and a
 * CanMove value.
 */
using UnityEngine;

public class WhatIsThat : MonoBehaviour
{
    public GetObjectType what;
    public Vector3[] standardPoints;
    public CanMove canMove;
}

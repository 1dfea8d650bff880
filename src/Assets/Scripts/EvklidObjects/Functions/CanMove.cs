/*
 * Flags enum for movability, where any combines yes and not.
 */
using System;

[Flags]
public enum CanMove
{
    yes = 1, not = 2, any=yes|not
}

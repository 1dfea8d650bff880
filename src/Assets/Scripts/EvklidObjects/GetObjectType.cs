/*
 * Flags for geometric object kinds, where any combines all six.
 */
using System;

[Flags]
public enum GetObjectType
{
    none=0, point=1, circle = 2, arc= 4, section = 8, line = 16, ray = 32, any = point | circle | arc | section | line | ray
}

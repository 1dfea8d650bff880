/*
 * Empty base class that the geometric shapes here derive from.
 */
using UnityEngine;

namespace EvklidFunctions
{
    public class EvklidObject
    {
    }
}

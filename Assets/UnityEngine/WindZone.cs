/*
 * Declares WindZone as a Component subclass that adds no members.
 */
using UnityEngine;

namespace UnityEngine
{
    public class WindZone : Component
    {
    }
}

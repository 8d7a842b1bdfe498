/*
 * Defines a Collider subclass whose only member is an empty public constructor.
 */
using Bindings = UnityEngine.Bindings;
namespace UnityEngine
{
    public class WheelCollider : Collider
    {
        public  WheelCollider() { }
    }
}

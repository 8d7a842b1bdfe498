// (scaffold) the scenes of this part register here.
using UnityEngine.StandIn;

namespace Player.Scenes
{
    static class Store
    {
        public static void Register()
        {
        }
    }
}

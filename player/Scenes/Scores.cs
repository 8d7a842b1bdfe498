// (scaffold) the scenes of this part register here.
using UnityEngine.StandIn;

namespace Player.Scenes
{
    static class Scores
    {
        public static void Register()
        {
        }
    }
}

// Stand-in for DigitalRuby.RainMaker (Rain Maker asset), written from the game's calls in Main.cs, Settings.cs and
// KingstonJamaica.cs: the rain component's intensity (0 = no rain) and the camera it follows, held as state.
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class BaseRainScript : MonoBehaviour
    {
        [Range(0f, 1f)] public float RainIntensity;
        public Camera Camera;
    }

    public class RainScript : BaseRainScript { }
}

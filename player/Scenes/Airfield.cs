// (lead) temporary: the waypoint layout is being written; this empty Build lets Level.cs compile meanwhile.
namespace Player.Scenes
{
    static class Airfield
    {
        public static void Build(Airport airport) { }
    }
}

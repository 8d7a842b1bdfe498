// Stand-in for UnityEngine.Terrain, TerrainData and TreePrototype (Unity terrain), written from the game's
// calls: the terrain's settings and tree prototypes held and readable back, nothing is drawn.
namespace UnityEngine
{
    public sealed class Terrain : Behaviour
    {
        public TerrainData terrainData;
        public float basemapDistance = 1000f;

        Terrain() { }

        /// The first active, enabled terrain in the scene, or null.
        public static Terrain activeTerrain => FindObjectOfType<Terrain>();
    }

    public sealed class TerrainData : Object
    {
        TreePrototype[] prototypes = new TreePrototype[0];

        /// A copy of the array goes in and out, as in Unity.
        public TreePrototype[] treePrototypes
        {
            get => (TreePrototype[])prototypes.Clone();
            set => prototypes = value == null ? new TreePrototype[0] : (TreePrototype[])value.Clone();
        }
    }

    public sealed class TreePrototype
    {
        public GameObject prefab;
        public float bendFactor;
    }
}

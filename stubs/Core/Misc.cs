// Stand-in for UnityEngine.JsonUtility and LayerMask (Unity engine core), written from the game's calls.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Radar", "ASDE" };
        public static int NameToLayer(string layerName) => System.Array.IndexOf(layers, layerName);
    }
}

// Stand-in for UnityEngine.Light, RenderSettings, QualitySettings, SystemInfo and Gizmos (Unity engine
// rendering), written from the game's calls: settings held and readable back, the machine's real processor
// and memory, and no graphics device (nothing is drawn).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public sealed class Light : Behaviour
    {
        public float intensity = 1f;
        public float shadowStrength = 1f;

        Light() { }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
    }

    public static class QualitySettings
    {
        static int level;

        public static int vSyncCount = 1;

        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        /// <summary>
        /// The applyExpensiveChanges argument is ignored in this stub, which only stores the index;
        /// Unity uses that argument to decide whether costly changes such as anti-aliasing are
        /// applied straight away.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class SystemInfo
    {
        /// There is no graphics device here.
        public static string graphicsDeviceName => "Null Device";
        public static string graphicsDeviceVendor => "None";

        /// The processor's model name (from /proc/cpuinfo or PROCESSOR_IDENTIFIER), else its architecture.
        public static readonly string processorType = ProcessorType();

        /// Memory available to the process, in megabytes.
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        /// Nothing can be rendered without a graphics device.
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => false;

        static string ProcessorType()
        {
            try
            {
                if (File.Exists("/proc/cpuinfo"))
                {
                    string line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));
                    if (line != null) return line.Substring(line.IndexOf(':') + 1).Trim();
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? RuntimeInformation.ProcessArchitecture.ToString();
        }
    }

    /// Editor drawing aids: state only, nothing is drawn.
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

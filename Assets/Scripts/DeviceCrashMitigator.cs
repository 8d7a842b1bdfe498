using UnityEngine;
using System.Linq;

/// <summary>
/// DeviceCrashMitigator
/// 
/// - Detects problematic devices (by GPU name/vendor or CPU substring)
/// - Applies safe render-time workarounds (disable HDR, suppress simple post-processing)
/// - Provides CreateSafeRenderTexture() helper to create compatible RenderTextures
/// 
/// Usage: attach to any single active GameObject in your scene (e.g., a Manager).
/// You can populate the indicator substring arrays in the Inspector with substrings to match.
/// </summary>
public class DeviceCrashMitigator : MonoBehaviour
{
    /// <summary>
    /// Entries are lowercased before matching, so any case works; values set in the Inspector
    /// replace these defaults.
    /// </summary>
    [Header("Device detection (case-insensitive substring checks)")]
    // Add more entries as needed from your crash logs (GPU 'Powervr Ge8320', Vendor 'ZTE-TL', CPU 'cortex-a53')
    public string[] gpuIndicatorSubstrings = new string[] { "powervr ge8320", "ge8320" };
    public string[] cpuIndicatorSubstrings = new string[] { "cortex-a53", "cortex a53" };

    [Header("Runtime mitigations")]
    public bool disableCameraHDR = true;
    public bool disablePostProcessingComponents = true;

    public bool logActions = true;

    private bool isProblemDevice = false;

    void Awake()
    {
        // Detection and workarounds run once, in Awake. Cameras and components created later keep
        // their own settings.
        isProblemDevice = DetectProblemDevice();
        if (isProblemDevice)
        {
            if (logActions) Debug.Log("[DeviceCrashMitigator] Problem device detected. Applying mitigations.");
            ApplyWorkarounds();
        }
        else
        {
            if (logActions) Debug.Log("[DeviceCrashMitigator] Device not in configured problem list: "
                                       + SystemInfo.graphicsDeviceName + " / " + SystemInfo.processorType);
        }
    }

    /// <summary>
    /// Check GPU, vendor, and CPU substrings (case-insensitive).
    /// </summary>
    private bool DetectProblemDevice()
    {
        // Null names become empty strings, so a missing value cannot throw here.
        string gpu = (SystemInfo.graphicsDeviceName ?? "").ToLowerInvariant();
        string cpu = (SystemInfo.processorType ?? "").ToLowerInvariant();

        bool gpuMatch = gpuIndicatorSubstrings.Any(s => gpu.Contains(s.ToLowerInvariant()));
        bool cpuMatch = cpuIndicatorSubstrings.Any(s => cpu.Contains(s.ToLowerInvariant()));

        // Also check vendor substrings
        string vendor = (SystemInfo.graphicsDeviceVendor ?? "").ToLowerInvariant();
        // Vendor is checked against the GPU list, not a separate one. A GPU entry therefore also
        // matches when it appears in the vendor string.
        bool vendorMatch = gpuIndicatorSubstrings.Any(s => vendor.Contains(s.ToLowerInvariant()));

        // A single match on GPU, CPU or vendor is enough to flag the device.
        if (gpuMatch || cpuMatch || vendorMatch)
        {
            return true;
        }

        return false;
    }

    private void ApplyWorkarounds()
    {
        if (disableCameraHDR)
        {
            DisableHDROnAllCameras();
        }

        if (disablePostProcessingComponents)
        {
            DisableLikelyPostProcessing();
        }
    }

    private void DisableHDROnAllCameras()
    {
        // The true argument includes cameras on inactive objects.
        Camera[] cams = FindObjectsOfType<Camera>(true);
        int touched = 0;
        foreach (Camera cam in cams)
        {
            // Each camera has its own try block, so one failure does not stop the loop.
            try
            {
                // generic built-in camera property
                if (cam != null && cam.allowHDR)
                {
                    cam.allowHDR = false;
                    // Only counts cameras whose HDR was on. URP changes are not counted.
                    touched++;
                }

                // if URP is used, attempt to find UniversalAdditionalCameraData and disable HDR via reflection
                TryDisableURPAdditionalCameraData(cam);
            }
            catch (System.Exception e)
            {
                if (logActions) Debug.LogWarning("[DeviceCrashMitigator] Exception disabling HDR on camera: " + e);
            }
        }
        if (logActions) Debug.Log($"[DeviceCrashMitigator] Disabled HDR on {touched} cameras.");
    }

    // Uses reflection to avoid direct compile-time dependency on URP assembly
    private void TryDisableURPAdditionalCameraData(Camera cam)
    {
        var t = System.Type.GetType("UnityEngine.Rendering.Universal.UniversalAdditionalCameraData");
        // Null when the type cannot be resolved. The camera then keeps only the built-in HDR
        // change above.
        if (t == null) return;

        var comp = cam.GetComponent(t);
        if (comp == null) return;

        try
        {
            // Try common properties/field names used across URP versions.
            // 1) renderPostProcessing (bool)
            var prop = t.GetProperty("renderPostProcessing", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (prop != null && prop.CanWrite)
            {
                prop.SetValue(comp, false);
            }

            // 2) any writable boolean property whose name mentions post, hdr or render
            foreach (var p in t.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                 .Where(p => p.PropertyType == typeof(bool) && p.CanWrite))
            {
                var name = p.Name.ToLowerInvariant();
                // Any writable public bool with post, hdr or render in its name is forced false,
                // not just post-processing switches.
                if (name.Contains("post") || name.Contains("hdr") || name.Contains("render"))
                {
                    // Each setter has its own guard, so one property that throws does not skip the
                    // rest.
                    try { p.SetValue(comp, false); } catch { /* ignore */ }
                }
            }
        }
        catch (System.Exception e)
        {
            if (logActions) Debug.LogWarning("[DeviceCrashMitigator] URP reflection failed: " + e);
        }
    }

    private void DisableLikelyPostProcessing()
    {
        var behaviours = FindObjectsOfType<Behaviour>(true);
        int disabled = 0;
        foreach (var b in behaviours)
        {
            if (b == null) continue;
            // Matching uses the short class name without namespace. "volume" must match exactly,
            // while "tonemap" already covers "tonemapping".
            var typeName = b.GetType().Name.ToLowerInvariant();
            // heuristics: types that plausibly implement post-processing effects
            if (typeName.Contains("postprocess") || typeName.Contains("post_process") || typeName == "volume" ||
                typeName.Contains("bloom") || typeName.Contains("tonemap") || typeName.Contains("tonemapping"))
            {
                try
                {
                    // Only components that were enabled are counted, so the total reflects actual
                    // changes.
                    if (b.enabled)
                    {
                        b.enabled = false;
                        disabled++;
                    }
                }
                catch { /* ignore */ }
            }
        }

        if (logActions) Debug.Log($"[DeviceCrashMitigator] Disabled ~{disabled} post-processing-like components.");
    }

    // ----- RenderTexture safety helpers -----

    /// <summary>
    /// Create a RenderTexture in a format that is commonly supported.
    /// Use this in place of direct new RenderTexture(width,height,depthBits) calls in problematic scripts.
    /// </summary>
    public static RenderTexture CreateSafeRenderTexture(int width, int height, int depth = 0, RenderTextureFormat preferred = RenderTextureFormat.Default)
    {
        // preferred is used only when both ARGB32 and RGB565 are unsupported. For example, asking
        // for ARGBHalf on a device with ARGB32 still yields ARGB32.
        RenderTextureFormat chosen = RenderTextureFormat.ARGB32;
        // Prefer ARGB32 if supported
        if (!SystemInfo.SupportsRenderTextureFormat(chosen))
        {
            // fallback chain
            if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565)) chosen = RenderTextureFormat.RGB565;
            else if (SystemInfo.SupportsRenderTextureFormat(preferred)) chosen = preferred;
            else chosen = RenderTextureFormat.Default; // last resort
        }

        // depth is the depth-buffer bit count, and 0 means none. No mipmaps and no sRGB
        // conversion.
        RenderTextureDescriptor desc = new RenderTextureDescriptor(width, height, chosen, depth)
        {
            useMipMap = false,
            autoGenerateMips = false,
            sRGB = false
        };

        RenderTexture rt = new RenderTexture(desc);
        try
        {
            rt.Create();
            rt.IsCreated();
        }
        catch (System.Exception e)
        {
            Debug.LogError("[DeviceCrashMitigator] CreateSafeRenderTexture: Exception creating RenderTexture: " + e);
            // Callers get null on failure and must check for it.
            return null;
        }
        return rt;
    }
}

using UnityEngine;

public class DevicePerformanceManager : MonoBehaviour
{
    [Header("Performance Settings")]
    public int lowQualityLevel = 0; // Adjust based on Quality Settings
    public int lowMemoryThresholdMB = 1500; // RAM threshold (adjust as needed)

    void Start()
    {
        if (IsLowEndDevice())
        {
            // Passing true applies expensive changes immediately. The 30 fps cap is set only on
            // low-end devices.
            QualitySettings.SetQualityLevel(lowQualityLevel, true);
            Application.targetFrameRate = 30;
        }
    }

    bool IsLowEndDevice()
    {
        string cpu = SystemInfo.processorType.ToLower();
        int ramMB = SystemInfo.systemMemorySize;

        // Check if the device is known for low performance (adjust as needed)
        if (cpu.Contains("a53") || cpu.Contains("mt6580") || cpu.Contains("qualcomm msm8909"))
        {
            return true;
        }

        // Check based on RAM
        if (ramMB < lowMemoryThresholdMB)
        {
            return true;
        }

        return false;
    }
}

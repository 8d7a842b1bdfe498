using System.Collections;
using UnityEngine;

public class WindowModeToggle : MonoBehaviour
{
    IEnumerator Start()
    {
        // The window mode is applied half a second after start.
        yield return new WaitForSeconds(0.5f);
        // On iOS and Android the object disables itself, and no window mode is applied.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            gameObject.SetActive(false);
            yield break;
        }

        // Ensure the Player Pref exists.  On first run, start in fullscreen
        if (!PlayerPrefs.HasKey("fullscreen"))
        {
            Resolution currentRes = Screen.currentResolution;
            Screen.SetResolution(currentRes.width, currentRes.height, true);
            Screen.fullScreen = true;
            PlayerPrefs.SetInt("fullscreen", 1);
            PlayerPrefs.Save();
        }
        else
        {
            // If the Player Pref exists, reconstruct full screen mode from the preferred mode of the previous run
            bool prefFullscreen = PlayerPrefs.GetInt("fullscreen") == 1;
            if (prefFullscreen)
            {
                Resolution currentRes = Screen.currentResolution;
                Screen.SetResolution(currentRes.width, currentRes.height, true);
            }
            else
            {
                Screen.SetResolution(1280, 720, false);
            }
            Screen.fullScreen = prefFullscreen;
        }
    }

    // Toggle full screen on the Settings panel (from true to false and vice versa)
    public void ToggleFullscreen()
    {
        // 1) Flip the fullscreen preference
        bool wantFullscreen = !Screen.fullScreen;
        if (wantFullscreen)
        {
            // 2) If user chose fullscreen, match the desktop's current resolution
            Resolution currentRes = Screen.currentResolution;
            Screen.SetResolution(currentRes.width, currentRes.height, true);
        }
        else
        {
            Screen.SetResolution(1280, 720, false);
        }
        Screen.fullScreen = wantFullscreen;
        
        // Save the player's preferred mode from the current run
        PlayerPrefs.SetInt("fullscreen", wantFullscreen ? 1 : 0);
        PlayerPrefs.Save();
    }
}

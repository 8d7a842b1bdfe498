/*
 * Drives the career-stats screen buttons: Start hides the confirmation panel, erase shows it and
 * cancel hides it again, while delete and radar reset rewrite PlayerPrefs and then load the Intro
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CareerStatsExplained : MonoBehaviour
{
    public GameObject panel;

    // Start is called before the first frame update
    public void Start()
    {
       panel.SetActive(false);
    }

    public void selectBack()
    {
        SceneManager.LoadScene("CareerStats");
    }

    public void selectErase()
    {
        panel.SetActive(true);
    }

    public void selectCancel()
    {
        panel.SetActive(false);
    }

    public void selectDelete()
    {
        // Clears every PlayerPrefs key, not only career stats, so all saved settings return to
        // defaults.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Intro");
    }
    /// <summary>
    /// Overwrites only the ASDE and radar position, size and resolution keys; other saved prefs
    /// stay untouched.
    /// </summary>
    public void RadarReset()
    {
        PlayerPrefs.SetFloat("savedAsdeX", 3411.316f);
        PlayerPrefs.SetFloat("savedAsdeY", 538.0291f);
        PlayerPrefs.SetFloat("savedAsdeSizeDeltaX", 350f);
        PlayerPrefs.SetFloat("savedAsdeSizeDeltaY", 350f);
        PlayerPrefs.SetFloat("savedAsdeResolution", 3840f);

        PlayerPrefs.SetFloat("savedRadarX", 3411.316f);
        PlayerPrefs.SetFloat("savedRadarY", 1315.105f);
        PlayerPrefs.SetFloat("savedRadarSizeDeltaX", 350f);
        PlayerPrefs.SetFloat("savedRadarSizeDeltaY", 350f);
        PlayerPrefs.SetFloat("savedRadarResolution", 3840f);

        // Writes the new values to disk before the scene change.
        PlayerPrefs.Save();
        Debug.Log("Radar/ASDE PlayerPrefs initialized to safe defaults.");

        UnityEngine.SceneManagement.SceneManager.LoadScene("Intro");
    }
}

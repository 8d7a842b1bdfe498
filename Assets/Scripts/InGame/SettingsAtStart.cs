/*
 * Loads saved settings into the settings-menu sliders when the scene starts, and on close writes
 * the slider values back to PlayerPrefs and turns them into the static game settings held on
 * GameManager and Main. Start restores the sliders only when the saved-settings flag reads 2, and
 * then writes that flag itself. The trafficRate and musicVolume handlers apply a single setting at
 * once while a slider moves, and close applies all of them. Both scene-change methods call close
 * before loading, so the stored and static values are in place for the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsAtStart : MonoBehaviour
{
    public Slider trafficRateSlider;
    public Slider controlRoomSlider;
    public Slider aircraftTagsSlider;
    public Slider swipeDirectionSlider;
    public Slider weatherSlider;
    public Slider commentsSlider;
    public Slider musicVolumeSlider;
    public Slider soundsVolumeSlider;
    public Slider voicesVolumeSlider;
    public AudioSource[] audioSources;
    public Text trafficRateText;

    // Start is called before the first frame update
    void Start()
    {
        print("PlayerPrefs.GetInt(\"settingsHaveBeenSaved\") = " + PlayerPrefs.GetInt("settingsHaveBeenSaved"));

        // Restores the nine sliders only when the flag holds 2; otherwise they keep their scene
        // values. The float keys read here are the same ones close writes.
        if (PlayerPrefs.GetInt("settingsHaveBeenSaved") == 2)
        {
            trafficRateSlider.value = PlayerPrefs.GetFloat("trafficRate");
            aircraftTagsSlider.value = PlayerPrefs.GetFloat("aircraftTags");
            swipeDirectionSlider.value = PlayerPrefs.GetFloat("swipeDirection");
            weatherSlider.value = PlayerPrefs.GetFloat("weather");
            controlRoomSlider.value = PlayerPrefs.GetFloat("controlRoom");
            commentsSlider.value = PlayerPrefs.GetFloat("tweetComments");
            musicVolumeSlider.value = PlayerPrefs.GetFloat("musicVolume");
            soundsVolumeSlider.value = PlayerPrefs.GetFloat("soundsVolume");
            voicesVolumeSlider.value = PlayerPrefs.GetFloat("voicesVolume");
        }
        // Shows GameManager.busyness rather than the slider value, so the label matches what the
        // game uses even before the slider is touched.
        trafficRateText.text = "TRAFFIC RATE " + GameManager.busyness.ToString();
        // The flag is written here as well as in close, so any later Start takes the restore
        // branch above.
        PlayerPrefs.SetInt("settingsHaveBeenSaved", 2);
    }

    /// <summary>
    /// Applies the traffic rate immediately as the slider moves. Mathf.Round goes to the nearest
    /// whole number, with halves going to the even neighbour: 3.6 gives 4, 2.5 gives 2, 3.5 gives
    /// 4.
    /// </summary>
    public void trafficRate()
    {
        GameManager.busyness = Mathf.Round(trafficRateSlider.value);
        trafficRateText.text = "TRAFFIC RATE " + GameManager.busyness.ToString();
    }

    /// <summary>
    /// Saves every slider and applies them all to the static settings. Each two-state setting tests
    /// for exactly 1 and treats any other value, including 0, as the other choice.
    /// </summary>
    public void close()
    {
        PlayerPrefs.SetInt("settingsHaveBeenSaved", 2);
        PlayerPrefs.SetFloat("trafficRate", trafficRateSlider.value);
        PlayerPrefs.SetFloat("aircraftTags", aircraftTagsSlider.value);
        PlayerPrefs.SetFloat("swipeDirection", swipeDirectionSlider.value);
        PlayerPrefs.SetFloat("weather", weatherSlider.value);
        PlayerPrefs.SetFloat("controlRoom", controlRoomSlider.value);
        PlayerPrefs.SetFloat("tweetComments", commentsSlider.value);
        PlayerPrefs.SetFloat("musicVolume", musicVolumeSlider.value);
        PlayerPrefs.SetFloat("soundsVolume", soundsVolumeSlider.value);
        PlayerPrefs.SetFloat("voicesVolume", voicesVolumeSlider.value);

        GameManager.busyness = Mathf.Round(trafficRateSlider.value);

        if (aircraftTagsSlider.value == 1)
        {
            GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
        }
        else
        {
            GameManager.aircraftLabelSetting = AicraftLabelSetting.clickOn; ;
        }

        if (swipeDirectionSlider.value == 1)
        {
            GameManager.swipeDirection = SwipeDirection.reverse;
        }
        else
        {
            GameManager.swipeDirection = SwipeDirection.normal;
        }

        if (weatherSlider.value == 1)
        {
            GameManager.weather = Weather.rain;
        }
        else
        {
            GameManager.weather = Weather.sun;
        }

        // Inverted mapping: a comments slider at 1 turns the comments off, and any other value
        // turns them on.
        if (commentsSlider.value == 1)
        {
            GameManager.madTweetsOn = false;
        }
        else
        {
            GameManager.madTweetsOn = true;
        }

        // Also inverted: 1 means control room off. This setting is stored on Main, not
        // GameManager.
        if (controlRoomSlider.value == 1)
        {
            Main.controlRoom = ControlRoom.off;
        }
        else
        {
            Main.controlRoom = ControlRoom.on;
        }

        // Volumes are copied straight from the sliders without rounding, unlike the traffic rate.
        GameManager.musicVol = musicVolumeSlider.value;
        GameManager.soundsVol = soundsVolumeSlider.value;
        GameManager.voicesVol = voicesVolumeSlider.value;
    }

    /// <summary>
    /// close must run before LoadScene so the values are saved and applied before the scene
    /// changes.
    /// </summary>
    public void selectChooseLevel()
    {
        close();
        SceneManager.LoadScene("ChooseLevel");
    }

    /// <summary>
    /// Changes only the music source's live volume for immediate feedback; GameManager.musicVol is
    /// set later, in close.
    /// </summary>
    public void musicVolume()
    {
        GameManager.musicAudioSource.volume = musicVolumeSlider.value;
    }

    /// <summary>
    /// Same save-then-load order as selectChooseLevel, leading to the Intro scene.
    /// </summary>
    public void selectIntro()
    {
        close();
        SceneManager.LoadScene("Intro");
    }
}

/*
 * Applies the settings panel's sliders to game state, audio volumes and lighting, and saves them
 * to PlayerPrefs. Start loads saved slider values when the saved flag is present, derives the
 * control room setting, and hides traffic rate controls in some game modes. It then calls close to
 * save everything at once. Each public handler reads one slider and writes the matching static in
 * GameManager or Main. close writes all sliders back under the same keys that Start reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public GameObject towerCab;

    Main main;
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
    public CameraScript cameraScript;
    
    public Text trafficRateText;

    private void Start()
    {
        main = GameObject.Find("main").GetComponent<Main>();
        // The order of GetComponents on this GameObject decides which source each volume handler
        // uses: 0 for music, 1 and 3 for sounds, 2 for voices.
        audioSources = GetComponents<AudioSource>();

        cameraScript = GetComponent<CameraScript>();


        // A stored 2 marks that close has written every key below at least once.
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
        

        //Default settings for first time user
        if (Main.controlRoom == ControlRoom.off)
        {
            // The control room slider is inverted: 1 means off and 0 means on. Without saved
            // settings it is set from the current Main.controlRoom.
            controlRoomSlider.value = 1f;
        }
        else { controlRoomSlider.value = 0f; }

        //If this isn't the first time using the app, use saved settings
        if (PlayerPrefs.GetInt("settingsHaveBeenSaved") == 2)
        {
            // With saved settings, the stored slider value wins and also sets Main.controlRoom.
            if (PlayerPrefs.GetFloat("controlRoom") == 0f)
            {
                controlRoomSlider.value = 0;
                Main.controlRoom = ControlRoom.on;
            }
            else
            {
                controlRoomSlider.value = 1;
                Main.controlRoom = ControlRoom.off;
            }
        }

        trafficRateText.text = "TRAFFIC RATE " + GameManager.busyness.ToString();
        // Time trial and fire modes hide the whole TrafficRate panel. Building traffic, time trial
        // and move100 hide the slider's parent.
        if (GameManager.gameMode == GameMode.timeTrial || GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            GameObject.Find("UI/Panels/Settings/Panel/TrafficRate").SetActive(false);
        }
        if (GameManager.gameMode == GameMode.buildingTraffic || GameManager.gameMode == GameMode.timeTrial || GameManager.gameMode == GameMode.move100)
        {
            trafficRateSlider.transform.parent.gameObject.SetActive(false);
        }
        trafficRateText.text = "TRAFFIC RATE " + GameManager.busyness.ToString();
        if (GameManager.gameMode == GameMode.timeTrial)
        {
            trafficRateSlider.transform.parent.gameObject.SetActive(false);
        }
        // Saves the restored values right away under the saved flag.
        close();
    }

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


        cameraScript.resetSwipeDirection();
    }


    /// <summary>
    /// Ignored in building traffic and time trial modes. Otherwise the slider value is rounded to a
    /// whole number, so 3.6 becomes 4, and shown on the label.
    /// </summary>
    public void trafficRate()
    {
        if(GameManager.gameMode != GameMode.buildingTraffic && GameManager.gameMode != GameMode.timeTrial)
        {
            GameManager.busyness = Mathf.Round(trafficRateSlider.value);
            trafficRateText.text = "TRAFFIC RATE " + GameManager.busyness.ToString();

        }
    }

    /// <summary>
    /// Value 1 keeps tags always on and records that in main; any other value shows tags on click.
    /// </summary>
    public void aircraftTags()
    {
        if (aircraftTagsSlider.value == 1)
        {
            GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
            main.rememberIfTagsWereOnBeforePilotCam = true;
        }
        else
        {
            GameManager.aircraftLabelSetting = AicraftLabelSetting.clickOn;
            main.rememberIfTagsWereOnBeforePilotCam = false;
        }
    }

    public void swipeDirection()
    {
        if (swipeDirectionSlider.value == 1)
        {
            GameManager.swipeDirection = SwipeDirection.reverse;
        }
        else
            GameManager.swipeDirection = SwipeDirection.normal;
    }

    public void towerHeightAdjust()
    {
    }

    /// <summary>
    /// Value 1 sets rain with linear fog from 0 to 3000, a solid blue-grey background and a dimmer
    /// sun with softer shadows. Any other value restores the skybox, exponential squared fog and
    /// full shadows.
    /// </summary>
    public void weather()
    {
        if (weatherSlider.value == 1)
        {
            GameManager.weather = Weather.rain;
            main.rain.RainIntensity = .4f;
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogStartDistance = 0;
            RenderSettings.fogEndDistance = 3000;
            Camera.main.clearFlags = CameraClearFlags.SolidColor;
            Camera.main.backgroundColor = new Color(0.612f,0.69f,0.808f);
            main.sun.shadowStrength = 0.4f;
            main.sun.intensity = 0.8f;
        }
        else
        {
            GameManager.weather = Weather.sun;
            main.rain.RainIntensity = 0; 
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            Camera.main.clearFlags = CameraClearFlags.Skybox;
            main.sun.shadowStrength = 1f;
            main.sun.intensity = 1.1f;
        }
    }
    
    public void controlRoom()
    {
        if (controlRoomSlider.value == 1)
        {
            Main.controlRoom = ControlRoom.off;
        }
        else
        {
            Main.controlRoom = ControlRoom.on;
        }
    }
    /// <summary>
    /// Inverted: slider value 1 turns comments off.
    /// </summary>
    public void comments()
    {
        if (commentsSlider.value == 1)
        {
            GameManager.madTweetsOn = false;
        }
        else
        {
            GameManager.madTweetsOn = true;
        }

    }

    public void musicVolume()
    {
        GameManager.musicVol = musicVolumeSlider.value;
        audioSources[0].volume = GameManager.musicVol;
    }

    /// <summary>
    /// Sound effects use two sources, indices 1 and 3.
    /// </summary>
    public void soundsVolume()
    {
        GameManager.soundsVol = soundsVolumeSlider.value;
        audioSources[1].volume = GameManager.soundsVol;
        audioSources[3].volume = GameManager.soundsVol;
    }

    public void voicesVolume()
    {
        GameManager.voicesVol = voicesVolumeSlider.value;
        audioSources[2].volume = GameManager.voicesVol;
    }

}

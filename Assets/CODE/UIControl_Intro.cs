/*
 * Runs the title screen. Start writes PlayerPrefs flags, records the first-play time once, hides
 * both notifications, shows Application.version and starts checkForUpdate. checkForUpdate fetches
 * a version number, stores whether it is newer in GameManager.newVersionAvailable, and then lets
 * setNewVersionNotification decide whether the update banner appears. selectChooseLevel sends
 * first-time players to the tutorial, and sends everyone else to ChooseLevel or FreeVersion
 * depending on the purchase flag. checkForNewGame and buyNewGameInBrowser share
 * currentNewGameNotificationNumber to record which new-game notice was acted on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;


public class UIControl_Intro : MonoBehaviour
{
    // Start is called before the first frame update

    //prerecorded version info
    private float installedGameVersion = 16310f;

    public GameObject CrashConsequencesOn;
    public GameObject newVersionNotification;

    public GameObject newGameNotification;


    public Text versionText;

    public string am3d2_link;


    private int currentNewGameNotificationNumber;

    void Start()
    {
        // When the GameManager flag is true this object is hidden; otherwise it keeps the state
        // the scene gives it.
        if(GameManager.crashConsequencesOn) 
        {
            CrashConsequencesOn.SetActive(false);
        }

        // This is written on every start, so the purchase checks below see 1 unless the prefs are
        // deleted afterwards, as secretPlayerPrefDeleteButton does.
        PlayerPrefs.SetInt("free_version_purchased", 1);


        // Set time in UTC if this is the first play


        if (PlayerPrefs.GetInt("AM3DfirstPlay") != 1)
        {

            // The flag makes this block run once per save, so the first-play time is not moved
            // forward on later launches.
            PlayerPrefs.SetInt("AM3DfirstPlay", 1);

            // Zero means no new-game notice has been acknowledged, so checkForNewGame passes any
            // notice numbered above it.
            PlayerPrefs.SetInt("LastNewGameNotificationNumber", 0);

            // get reference point for UTC time in seconds
            System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);


            // generate current time in UTC seconds
            int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            //Check if the player has played the game already -- if not, record the time
            PlayerPrefs.SetInt("timeAM3DFirstPlayed", uTCTimeNow);

        }


        // The request finishes a frame or more after Start, so the banner stays hidden until
        // setNewVersionNotification runs.
        newVersionNotification.SetActive(false);

        //Gets new version from store
        StartCoroutine(checkForUpdate());

        newGameNotification.SetActive(false);

        versionText.text = "v." + Application.version;

    }


    public void openDirectDownloadVersionUpdate()
    {
        Application.OpenURL("http://www.gamestudio.example/airportmadness3dupdate.php");
    }


public void selectLocalHighScores() {

    SceneManager.LoadScene("LocalHighScores");
    }


    public void selectInstructions() {

    SceneManager.LoadScene("Instructions");

    }

    public void selectSettings()
    {
        SceneManager.LoadScene("Settings");
    }

    public void selectChooseLevel()
    {

        // Either flag counts as having played before. With neither flag set the tutorial loads,
        // and its Start sets tutorial_shown.
        if (PlayerPrefs.GetInt("tutorial_shown") == 1 || PlayerPrefs.GetInt("takeoff") == 1)
        {

            // the game has been played

            if (PlayerPrefs.GetInt("free_version_purchased") == 1)
            {
                StartCoroutine(ChooseLevelCoroutine());
            }
            else
            {
                //free version -- get the free key
                StartCoroutine(freeVersionCoroutine());
            }
        }
        else
        {
            StartCoroutine(TutorialCoroutine());
        }


    }


    IEnumerator TutorialCoroutine()
    {


        AsyncOperation async = SceneManager.LoadSceneAsync("Tutorial");

        while (!async.isDone)
        {
            yield return null;
        }



    }


    IEnumerator freeVersionCoroutine()
    {


        AsyncOperation async = SceneManager.LoadSceneAsync("FreeVersion");

        while (!async.isDone)
        {
            yield return null;
        }



    }


    IEnumerator ChooseLevelCoroutine()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("ChooseLevel");

        while (!async.isDone)
        {
            yield return null;
        }


    }

    public void quitGame()
    {
        // Save comes before Quit so that pending PlayerPrefs writes reach disk.
        PlayerPrefs.Save();


        Application.Quit();
    }


    /// <summary>
    /// If the request fails or the body does not parse, GameManager.newVersionAvailable keeps its
    /// earlier value, yet setNewVersionNotification still runs on that value.
    /// </summary>
    IEnumerator checkForUpdate()
    {
        UnityWebRequest webRequest = UnityWebRequest.Get("https://versions.example/latest_versions/am3d1_pcmac.php");
        yield return webRequest.SendWebRequest();

        if (webRequest.result != UnityWebRequest.Result.Success)
        {
            Debug.LogWarning("Failed to download version info: " + webRequest.error);
        }
        else
        {
            string raw = webRequest.downloadHandler.text.Trim();
            Debug.Log("Available version string: '" + raw + "'");
            Debug.Log("Installed version: " + installedGameVersion);

            // TryParse rejects decimals and text, which leads to the warning. Any integer greater
            // than installedGameVersion marks an update as available.
            if (int.TryParse(raw, out int serverVersion))
            {

                if (serverVersion > installedGameVersion)
                {
                    Debug.Log("A new version is available");
                    GameManager.newVersionAvailable = true;
                }
                else
                {
                    Debug.Log("You have the current version");
                    GameManager.newVersionAvailable = false;
                }
            }
            else
            {
                Debug.LogWarning("Server version string could not be parsed to an int: '" + raw + "'");
            }
        }

        setNewVersionNotification();

        // always dispose anonymous disposables
        webRequest.Dispose();


    }

    public void setNewVersionNotification()
    {

        // All three conditions must hold; otherwise the banner stays hidden, as Start left it.
        if (GameManager.newVersionAvailable && (PlayerPrefs.GetInt("free_version_purchased") == 1) && GameManager.hideDirectDownloadUpdates == false)
        {

            newVersionNotification.SetActive(true);

            // This needs a child named Text with a Text component, because Transform.Find returns
            // null when there is none.
            newVersionNotification.transform.Find("Text").GetComponent<Text>().text = "Update Available";

        }

    }

    //OLD FREE OTHER APP SHOW

    IEnumerator checkForNewGame()
    {

        System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

        // generate current time in UTC seconds
        int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        // 604800 seconds is seven days, so nothing is fetched during the first week after
        // timeAM3DFirstPlayed.
        int uTCTimePlusSevenDays = PlayerPrefs.GetInt("timeAM3DFirstPlayed") + 604800;

        if (uTCTimeNow <= uTCTimePlusSevenDays)
        {
            yield break;
        }


        WWW newGameData = new WWW("versions.example/latest_versions/am3d1_pcmac.php");
        yield return newGameData;


        // int.Parse throws on a non-numeric body, which ends the coroutine before any notice is
        // shown.
        currentNewGameNotificationNumber = int.Parse(newGameData.text);
        Debug.Log("new " + int.Parse(newGameData.text).ToString() + " prev " + PlayerPrefs.GetInt("LastNewGameNotificationNumber").ToString());

        // A notice is shown only if its number is above both the last acknowledged number and the
        // clicked number. For example, last 3, clicked 0 and server 4 shows the notice.
        if (int.Parse(newGameData.text) <= PlayerPrefs.GetInt("LastNewGameNotificationNumber"))
        {
            yield break;

        }

        if (PlayerPrefs.GetInt("AM3D2_ad_clicked") >= int.Parse(newGameData.text))
        {
            Debug.Log("the shit's been clicked");
            yield break;
        }

        // The notice becomes visible before its link arrives, so a click in that gap opens
        // whatever am3d2_link already holds.
        newGameNotification.SetActive(true);

        WWW newGameLink = new WWW("versions.example/latest_links/am3d1_pcmac.php");
        yield return newGameLink;
        am3d2_link = newGameLink.text;




    }



    public void buyNewGameInBrowser()
    {
        Application.OpenURL(am3d2_link);

        Invoke("hideAdAfterBrowserOpens", 0.5f); // 0.5f is delay

        // Both keys get the same number, so both checks in checkForNewGame skip this notice from
        // now on.
        PlayerPrefs.SetInt("AM3D2_ad_clicked", currentNewGameNotificationNumber);

        PlayerPrefs.SetInt("LastNewGameNotificationNumber", currentNewGameNotificationNumber);


    }

    //just a buffer to make sure that the web browser opens first mate
    public void hideAdAfterBrowserOpens()
    {
        newGameNotification.SetActive(false);
    }

    /// <summary>
    /// Removes every saved key, including the first-play data and tutorial_shown, and saves at
    /// once.
    /// </summary>
    public void secretPlayerPrefDeleteButton()
    {

        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        print("Delete PlayerPrefs");
    }




}

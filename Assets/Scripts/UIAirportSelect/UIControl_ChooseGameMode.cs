/*
 * Builds the game-mode menu for the airport stored in GameManager.airport, then loads that
 * airport's scene once the player picks a mode. Start decides which emergency controls and mode
 * buttons are visible, using saved PlayerPrefs ownership flags for the Kingston case, and plays a
 * short explosion effect. Each mode button writes GameManager.gameMode and starts a coroutine that
 * shows the loading overlay and loads the airport's scene asynchronously. The coroutines all
 * assign the same async field and pick the scene from the airport alone, so the mode reaches the
 * loaded scene only through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIControl_ChooseGameMode : MonoBehaviour
{
    /// <summary>
    /// Root of the emergencies control; Start hides or shows it depending on the airport and on
    /// ownership.
    /// </summary>
    public GameObject emergenciesOption;
    public Slider emergenciesSlider;
    /// <summary>
    /// Panel holding the message shown when emergencies cannot be chosen; Start hides it whenever
    /// the option itself is usable.
    /// </summary>
    public GameObject noEmergenciesGameObject;
    public Text noEmergenciesText;

    /// <summary>
    /// Overlay turned on by every loading coroutine before the scene load begins.
    /// </summary>
    public GameObject LoadingScene;
    /// <summary>
    /// Image whose fillAmount is driven from the load progress each frame.
    /// </summary>
    public Image LoadingBar;
    /// <summary>
    /// Shared by all loading coroutines; it holds whichever load was started last and is read by
    /// that coroutine's wait loop.
    /// </summary>
    private AsyncOperation async;

    public GameObject m100Button;
    public GameObject ttButton;
    public GameObject fireButton;
    public GameObject largeFireButton;
    public GameObject fireInstructions;

    /// <summary>
    /// Runtime instance of the explosion prefab, overwritten in Start by the Instantiate call, so
    /// any value set on it beforehand is replaced.
    /// </summary>
    public GameObject explosion1;
    public GameObject explosion;

    private void Start()
    {
        // Reset on every visit to this menu, so a rate left over from an earlier session does not
        // carry into the next game.
        GameManager.emergencyRate = 0;

        // Vancouver never offers emergencies; the no-emergencies panel is left as it is, with the
        // Vancouver message.
        if (GameManager.airport == Airport.Vancouver)
        {
            emergenciesOption.SetActive(false);
            noEmergenciesText.text = "Emergencies are not available at Vancouver Harbour.";
        }
        else if (GameManager.airport == Airport.KingstonJamaica)
        {
            emergenciesOption.SetActive(false);
            noEmergenciesText.text = "Please buy at least one airport to unlock emergencies.";

            int simpleCount = simpleOwnershipCheck();

            if (simpleCount > 0)
            {
                noEmergenciesGameObject.SetActive(false);
                emergenciesOption.SetActive(true);
            }

        }
        else
        {
            // Every other airport offers emergencies, so only the message panel is hidden and the
            // option keeps its scene state.
            noEmergenciesGameObject.SetActive(false);
        }

        // Castlegar is the only airport that shows the fire modes; the move-100 and time-trial
        // buttons are not changed in that branch, so their visibility there comes from the scene.
        if (GameManager.airport != Airport.Castlegar)
        {
            m100Button.SetActive(true);
            ttButton.SetActive(true);

            fireButton.SetActive(false);
            largeFireButton.SetActive(false);
            fireInstructions.SetActive(false);
        } else
        {
            fireButton.SetActive(true);
            largeFireButton.SetActive(true);
            fireInstructions.SetActive(true);
        }

        // The clone is created far from view and then moved to the origin before it is shown.
        explosion1 = Instantiate(explosion, new Vector3(10000, 10000, 10000), new Quaternion(0, 0, 0, 0));
        explosion1.transform.position = new Vector3(0, 0, 0);
        explosion1.SetActive(true);
        // Invoke looks the method up by its name string, so renaming deactivateExplosions without
        // updating this string stops the explosion from being hidden after 3 seconds.
        Invoke("deactivateExplosions", 3f);
    }

    /// <summary>
    /// Runs once, 3 seconds after Start, and only hides the effect; the instance is not destroyed.
    /// </summary>
    private void deactivateExplosions()
    {
        explosion1.SetActive(false);
        Debug.Log("deactivated explostion");
    }

    /// <summary>
    /// Counts how many of eleven airports have a saved ownership flag equal to exactly 1; Kingston
    /// has no flag here. PlayerPrefs.GetInt returns 0 for a key that was never saved, so a fresh
    /// install gives 0, and owning Seattle and Dallas gives 2. Start only tests whether the result
    /// is above zero.
    /// </summary>
    private int simpleOwnershipCheck()
    {
        int count = 0;

        if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_RockyMountain") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_LaGuardia") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Vancouver") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Castlegar") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_LosAngeles") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Boston") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Seattle") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Gibraltar") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_SanDiego") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("playerOwns_Dallas") == 1)
        {
            count++;
        }

        return count;
    }

    //Manage button selectios
    public void selectChooseTrafficPattern()
    {
        // Loads synchronously with no loading overlay and leaves GameManager.gameMode unchanged.
        SceneManager.LoadScene("ChooseTrafficPattern");
        return;
    }

    /// <summary>
    /// Button handler; the mode must be written before the coroutine starts because the loaded
    /// scene gets it from GameManager, not from this object.
    /// </summary>
    public void selectContinuousPlay()
    {
        GameManager.gameMode = GameMode.continuousPlay;
        StartCoroutine(ContinuousPlayCoroutine());
    }

    /// <summary>
    /// Shows the overlay, starts the airport's scene load, then updates the bar once per frame
    /// until the load finishes. The scene names must match scenes added to the build for
    /// LoadSceneAsync to find them.
    /// </summary>
    IEnumerator ContinuousPlayCoroutine()
    {
        LoadingScene.SetActive(true);

        // GameManager.airport must be one of these twelve cases; otherwise async is not set by
        // this coroutine and the wait loop below reads whatever value it already held.
        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        // Cleared before the loop so the bar does not briefly show a fill left over from an
        // earlier load.
        LoadingBar.fillAmount = 0f;

        // yield return null resumes on the next frame; because LoadSceneAsync replaces the current
        // scene by default, this object and its coroutine end when the new scene takes over.
        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Same flow as continuous play, with the mode set to buildingTraffic before loading.
    /// </summary>
    public void selectBuildingTraffic()
    {
        GameManager.gameMode = GameMode.buildingTraffic;
        StartCoroutine(BuildingTrafficCoroutine());
    }

    /// <summary>
    /// Identical to the continuous-play loader; only GameManager.gameMode, set by the caller, tells
    /// the scenes apart.
    /// </summary>
    IEnumerator BuildingTrafficCoroutine()
    {
        LoadingScene.SetActive(true);

        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        // Reset so each load starts the bar from empty.
        LoadingBar.fillAmount = 0f;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Sets the time-trial mode and starts its loading coroutine.
    /// </summary>
    public void selectTimeTrial()
    {
        GameManager.gameMode = GameMode.timeTrial;
        StartCoroutine(TimeTrialCoroutine());
    }

    /// <summary>
    /// Loads the selected airport's scene with the same overlay and progress loop as the other
    /// modes.
    /// </summary>
    IEnumerator TimeTrialCoroutine()
    {
        LoadingScene.SetActive(true);

        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        LoadingBar.fillAmount = 0f;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectMove100()
    {
        // Sets the move-100 mode before the scene load begins.
        GameManager.gameMode = GameMode.move100;
        StartCoroutine(Move100Coroutine());
    }

    /// <summary>
    /// Loads the airport scene while the bar tracks progress; the fire and large-fire buttons also
    /// start this coroutine after setting their own mode.
    /// </summary>
    IEnumerator Move100Coroutine()
    {
        LoadingScene.SetActive(true);

        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        LoadingBar.fillAmount = 0f;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Writes GameMode.fire, then starts Move100Coroutine; the scene chosen depends only on the
    /// airport, so the fire mode reaches it through GameManager.
    /// </summary>
    public void selectFire()
    {
        GameManager.gameMode = GameMode.fire;
        StartCoroutine(Move100Coroutine());
    }

    /// <summary>
    /// Same scene-by-airport load as the other coroutines, with the overlay shown first and the bar
    /// updated each frame.
    /// </summary>
    IEnumerator FireCoroutine()
    {
        LoadingScene.SetActive(true);

        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        // Bar restarts from empty for this load.
        LoadingBar.fillAmount = 0f;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }


    /// <summary>
    /// Writes GameMode.largeFire and starts Move100Coroutine, so the large-fire setting is passed
    /// through GameManager alone.
    /// </summary>
    public void selectLargeFire()
    {
        GameManager.gameMode = GameMode.largeFire;
        StartCoroutine(Move100Coroutine());
    }

    /// <summary>
    /// Loads the current airport's scene with the overlay and per-frame progress, matching the
    /// other loaders case for case.
    /// </summary>
    IEnumerator LargeFireCoroutine()
    {
        LoadingScene.SetActive(true);

        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica:
                async = SceneManager.LoadSceneAsync("KingstonJamaica");
                break;
            case Airport.TorontoIsland:
                async = SceneManager.LoadSceneAsync("TorontoIsland");
                break;
            case Airport.RockyMountain:
                async = SceneManager.LoadSceneAsync("RockyMountain");
                break;
            case Airport.LaGuardia:
                async = SceneManager.LoadSceneAsync("LaGuardia");
                break;
            case Airport.Vancouver:
                async = SceneManager.LoadSceneAsync("Vancouver");
                break;
            case Airport.Castlegar:
                async = SceneManager.LoadSceneAsync("Castlegar");
                break;
            case Airport.LosAngeles:
                async = SceneManager.LoadSceneAsync("LosAngeles");
                break;
            case Airport.Boston:
                async = SceneManager.LoadSceneAsync("Boston");
                break;
            case Airport.Seattle:
                async = SceneManager.LoadSceneAsync("Seattle");
                break;

            case Airport.Gibraltar:
                async = SceneManager.LoadSceneAsync("Gibraltar");
                break;

            case Airport.SanDiego:
                async = SceneManager.LoadSceneAsync("SanDiego");
                break;
            case Airport.Dallas:
                async = SceneManager.LoadSceneAsync("Dallas");
                break;
        }

        LoadingBar.fillAmount = 0f;

        // Waits frame by frame on the shared async field until the load reports done.
        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }
}

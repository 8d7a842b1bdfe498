/*
 * Drives the runway-choice screen. On start it copies the two button captions from GameManager,
 * hides the runway diagram objects, then shows the pair that belongs to GameManager.airport. The
 * child Image objects of each diagram carry runway names, and their alpha decides their state:
 * updateRunwayButtons writes the children above 0.5 alpha onto the buttons, and getDeniedRunways
 * collects the children below 0.5. Choosing pattern A or B stores the matching low-alpha list in
 * GameManager.deniedRunways, sets GameManager.trafficPattern and loads ChooseGameMode
 * asynchronously while LoadingBar follows the progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class UIControl_ChooseTrafficPattern : MonoBehaviour
{

	/// <summary>
	/// Only the pattern B coroutine activates this; pattern A leaves it in whatever state the scene
	/// has.
	/// </summary>
	public GameObject LoadingScene;
	/// <summary>
	/// Both pattern coroutines reset this to 0 and then fill it with the load progress.
	/// </summary>
	public Image LoadingBar;
	public Text ButtonA;
	public Text ButtonB;


	/// <summary>
	/// hideAllDiagrams hides this, and showCorrectDiagrams shows it again for some airports.
	/// </summary>
	public GameObject select_runway_description;

	/// <summary>
	/// Each pair below is a diagram parent. Its direct children are read by name and by Image alpha
	/// in getDeniedRunways and updateRunwayButtons.
	/// </summary>
	public GameObject kj12;
	public GameObject kj30;

	public GameObject to15;
	public GameObject to33;

	public GameObject rm03;
	public GameObject rm21;

	public GameObject lg04;
	public GameObject lg22;

	public GameObject vh09;
	public GameObject vh27;

	public GameObject cg34;
	public GameObject cg16;

	public GameObject la0607;
	public GameObject la2425;

	public GameObject bo0409;
	public GameObject bo3233;

	public GameObject se34;
	public GameObject se16;

    public GameObject gi09;
    public GameObject gi27;


    public GameObject sa09;
    public GameObject sa27;

    public GameObject da36;
    public GameObject da18;

    // Start is called before the first frame update
    void Start()
    {

        // updateRunwayButtons may later overwrite these captions with runway names.
        ButtonA.text = GameManager.chooseRunwayButtonA;
        ButtonB.text = GameManager.chooseRunwayButtonB;

        // Hiding must come first, because showCorrectDiagrams only ever activates objects and
        // never deactivates them.
        hideAllDiagrams();
        showCorrectDiagrams();

    }

    void hideAllDiagrams()
    {
        kj12.SetActive(false);
        kj30.SetActive(false);

        to15.SetActive(false);
        to33.SetActive(false);

        rm03.SetActive(false);
        rm21.SetActive(false);

        lg04.SetActive(false);
        lg22.SetActive(false);

        vh09.SetActive(false);
        vh27.SetActive(false);

        cg16.SetActive(false);
        cg34.SetActive(false);

        la0607.SetActive(false);
        la2425.SetActive(false);

        bo0409.SetActive(false);
        bo3233.SetActive(false);

        select_runway_description.SetActive(false);
    }

    void showCorrectDiagrams()
    {



        // An airport without a case leaves the diagrams as hideAllDiagrams left them.
        switch (GameManager.airport)
        {

            // Kingston and Castlegar show their pair without select_runway_description.
            case Airport.KingstonJamaica:
                kj12.SetActive(true);
                kj30.SetActive(true);
                break;

            case Airport.TorontoIsland:
                select_runway_description.SetActive(true);
                to15.SetActive(true);
                to33.SetActive(true);

                break;

            case Airport.RockyMountain:
                select_runway_description.SetActive(true);
                rm03.SetActive(true);
                rm21.SetActive(true);
                break;

            case Airport.LaGuardia:
                select_runway_description.SetActive(true);
                lg04.SetActive(true);
                lg22.SetActive(true);
                break;

            case Airport.Vancouver:
                select_runway_description.SetActive(true);
                vh09.SetActive(true);
                vh27.SetActive(true);
                break;

            case Airport.Castlegar:
                cg16.SetActive(true);
                cg34.SetActive(true);
                break;

            case Airport.LosAngeles:
                select_runway_description.SetActive(true);
                la0607.SetActive(true);
                la2425.SetActive(true);
                break;

            case Airport.Boston:
                select_runway_description.SetActive(true);
                bo0409.SetActive(true);
                bo3233.SetActive(true);
                break;

            case Airport.Seattle:
                select_runway_description.SetActive(true);
                se34.SetActive(true);
                se16.SetActive(true);
                break;

            case Airport.Gibraltar:
                bo0409.SetActive(true);
                bo3233.SetActive(true);
                break;

            case Airport.SanDiego:
                bo0409.SetActive(true);
                bo3233.SetActive(true);
                break;

            case Airport.Dallas:
                bo0409.SetActive(true);
                bo3233.SetActive(true);
                break;

        }
    }

    /// <summary>
    /// getDeniedRunways rebuilds these lists. The chosen pattern hands the list object itself, not
    /// a copy, to GameManager.deniedRunways, so a later Clear here also empties that reference.
    /// </summary>
    public List<string> lowAlphaChildrenA = new List<string>();
    public List<string> lowAlphaChildrenB = new List<string>();

    /// <summary>
    /// updateRunwayButtons rebuilds these lists on each call and joins them into the button
    /// captions.
    /// </summary>
    public List<string> fullAlphaChildrenA = new List<string>();
    public List<string> fullAlphaChildrenB = new List<string>();

    /// <summary>
    /// Which diagram feeds list A and which feeds list B is fixed per airport in the switch below.
    /// </summary>
    void getDeniedRunways()
    {

        // Appends the name of every child whose Image alpha is below 0.5. Each child needs an
        // Image component, because the GetComponent result is used without a check.
        void AddLowAlpha(Transform parent, List<string> targetList)
        {
            int hiddenCount = 0;

            foreach (Transform child in parent)
            {
                Image img = child.GetComponent<Image>();
                if (img.color.a < 0.5f)
                {
                    targetList.Add(child.name);
                    hiddenCount++;
                }
            }

            // if all children are hidden, remove one at random
            if (hiddenCount == parent.childCount && targetList.Count > 0)
            {
                // The int overload of Random.Range excludes its upper bound, so the index falls
                // inside the list.
                int indexToRemove = UnityEngine.Random.Range(0, targetList.Count);
                targetList.RemoveAt(indexToRemove);
            }
        }

        // Clearing first stops names from an earlier click from piling up, since AddLowAlpha only
        // appends.
        lowAlphaChildrenA.Clear();
        lowAlphaChildrenB.Clear();


        // Castlegar and airports without a case leave both lists empty, so no runway is denied.
        switch (GameManager.airport)
        {
            case Airport.TorontoIsland:
                AddLowAlpha(to15.transform, lowAlphaChildrenA);
                AddLowAlpha(to33.transform, lowAlphaChildrenB);
                break;

            case Airport.RockyMountain:
                AddLowAlpha(rm03.transform, lowAlphaChildrenB);
                AddLowAlpha(rm21.transform, lowAlphaChildrenA);
                break;

            case Airport.LaGuardia:
                AddLowAlpha(lg04.transform, lowAlphaChildrenB);
                AddLowAlpha(lg22.transform, lowAlphaChildrenA);
                break;

            case Airport.LosAngeles:
                AddLowAlpha(la0607.transform, lowAlphaChildrenB);
                AddLowAlpha(la2425.transform, lowAlphaChildrenA);
                break;

            case Airport.Boston:
                AddLowAlpha(bo0409.transform, lowAlphaChildrenB);
                AddLowAlpha(bo3233.transform, lowAlphaChildrenA);
                break;

            case Airport.Vancouver:
                AddLowAlpha(vh09.transform, lowAlphaChildrenB);
                AddLowAlpha(vh27.transform, lowAlphaChildrenA);
                break;

            case Airport.Seattle:
                AddLowAlpha(se34.transform, lowAlphaChildrenA);
                AddLowAlpha(se16.transform, lowAlphaChildrenB);
                break;

            case Airport.Castlegar:
                break;


        }
    }

    /// <summary>
    /// Rewrites the button captions from the children whose alpha is above 0.5. A child at exactly
    /// 0.5 counts neither here nor in getDeniedRunways.
    /// </summary>
    public void updateRunwayButtons()
    {

        // The caption is built from the whole targetList. For example, two visible children named
        // 04 and 22 give "RUNWAYS 04, 22". Five or more give only the joined names, with no
        // prefix. None gives "NO RUNWAY".
        void AddFullAlpha(Text button, Transform parent, List<string> targetList)
        {

            int count = 0;


            foreach (Transform child in parent)
            {
                Image img = child.GetComponent<Image>();
                if (img.color.a > 0.5f)
                {
                    targetList.Add(child.name);
                    count++;
                }
            }
            if (count == 0)
                button.text = "NO RUNWAY";
            else if (count == 1)
                button.text = "RUNWAY " + string.Join(", ", targetList);

            else
            {
                string prefix = count < 5 ? "RUNWAYS " : "";
                button.text = prefix + string.Join(", ", targetList);
            }
        }

        /////////////////////////////////////////////////////////

        fullAlphaChildrenA.Clear();
        // Both lists are cleared because AddFullAlpha appends to them and builds its caption from
        // everything they hold.
        fullAlphaChildrenB.Clear();


        // Vancouver and airports without a case keep the captions that Start set.
        switch (GameManager.airport)
        {
            case Airport.TorontoIsland:
                AddFullAlpha(ButtonB, to15.transform, fullAlphaChildrenB);
                AddFullAlpha(ButtonA, to33.transform, fullAlphaChildrenA);
                break;

            case Airport.RockyMountain:
                AddFullAlpha(ButtonA, rm03.transform, fullAlphaChildrenB);
                AddFullAlpha(ButtonB, rm21.transform, fullAlphaChildrenA);
                break;

            case Airport.LaGuardia:
                AddFullAlpha(ButtonA, lg04.transform, fullAlphaChildrenB);
                AddFullAlpha(ButtonB, lg22.transform, fullAlphaChildrenA);
                break;

            case Airport.Castlegar:
                AddFullAlpha(ButtonA, cg16.transform, fullAlphaChildrenA);
                AddFullAlpha(ButtonB, cg34.transform, fullAlphaChildrenB);
                break;

            case Airport.LosAngeles:
                AddFullAlpha(ButtonA, la0607.transform, fullAlphaChildrenB);
                AddFullAlpha(ButtonB, la2425.transform, fullAlphaChildrenA);
                break;

            case Airport.Boston:
                AddFullAlpha(ButtonA, bo0409.transform, fullAlphaChildrenB);
                AddFullAlpha(ButtonB, bo3233.transform, fullAlphaChildrenA);
                break;

            case Airport.Vancouver:
                break;

            case Airport.Seattle:
                AddFullAlpha(ButtonB, se34.transform, fullAlphaChildrenA);
                AddFullAlpha(ButtonA, se16.transform, fullAlphaChildrenB);
                break;



        }
    }

    /// <summary>
    /// Loads ChooseLevel synchronously, with no loading bar.
    /// </summary>
    public void selectChooseLevel()
    {
        SceneManager.LoadScene("ChooseLevel");
    }

    public void trafficPatternA()
    {
        // Collecting runs at click time, so the list reflects the alpha each diagram child has at
        // that moment.
        getDeniedRunways();
        // This assigns the list reference. It does not copy the list.
        GameManager.deniedRunways = lowAlphaChildrenA;

        foreach (string s in GameManager.deniedRunways)
        {
            Debug.Log("String in list: " + s + "\n");
        }

        GameManager.trafficPattern = GameManager.TrafficPattern.PatternA;
        // The coroutine runs on this MonoBehaviour and yields once per frame until the load is
        // done.
        StartCoroutine(trafficPatternACoroutine());
    }

    /// <summary>
    /// This coroutine does not activate LoadingScene, so the bar can be seen only if it is already
    /// visible.
    /// </summary>
    IEnumerator trafficPatternACoroutine()
    {

        AsyncOperation async = SceneManager.LoadSceneAsync("ChooseGameMode");
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            // The progress is copied into fillAmount once per frame until isDone becomes true.
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void trafficPatternB()
    {
        getDeniedRunways();
        GameManager.deniedRunways = lowAlphaChildrenB;

        foreach (string s in GameManager.deniedRunways)
        {
            Debug.Log("String in list: " + s + "\n");
        }

        GameManager.trafficPattern = GameManager.TrafficPattern.PatternB;
        StartCoroutine(trafficPatternBCoroutine());
    }

    IEnumerator trafficPatternBCoroutine()
    {

        // LoadingScene is shown before the load starts, so the bar is visible while it fills.
        LoadingScene.SetActive(true);

        AsyncOperation async = SceneManager.LoadSceneAsync("ChooseGameMode");
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }


}

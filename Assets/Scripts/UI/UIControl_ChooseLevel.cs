/*
 * Drives the airport-selection screen: it hides buy buttons for airports the player owns,
 * advertises one randomly picked unowned airport as an in-app purchase, accepts numeric unlock
 * codes, and loads the next scene behind a progress bar. Ownership is stored in PlayerPrefs as
 * integer keys named playerOwns_<Airport>, where 1 means owned. Start reads these keys, the unlock
 * methods and submitButton write them, and the selectLevel methods check them, along with
 * GameManager.allLevelsUnlocked, before loading a scene. Panels and popups are shown by moving
 * their RectTransform to anchored position (0, 0) and hidden by moving them far below the screen.
 * Purchases go through the Purchaser found in the scene, whose listeners are removed as soon as
 * each scene load starts.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

/// <summary>
/// Expects to sit on the panel whose RectTransform contains the GetUnlockCode child hierarchy,
/// because every popup method finds its target by path from this object.
/// </summary>
public class UIControl_ChooseLevel : MonoBehaviour
{
	/// <summary>
	/// Looked up once in Start and null when the scene has no Purchaser; in that case
	/// makePurchaseThroughAdvertisement only logs an error before hiding the ad.
	/// </summary>
	private Purchaser iap;

	/// <summary>
	/// Filled by attemptToLoadAd with one entry per checked airport: the airport's key when it is
	/// unowned, or the placeholder "Purchased" when it is owned. Owning more airports therefore
	/// leaves more placeholders and fewer real picks.
	/// </summary>
	public List<string> unpurchasedAirports = new List<string>();
	/// <summary>
	/// The entry drawn at random from unpurchasedAirports; makePurchaseThroughAdvertisement
	/// switches on it. It stays empty until a draw happens, and an empty value matches no purchase
	/// case.
	/// </summary>
	public string chosenAdvertisement = "";

	//LoadingScene (for when the user chooses an airport)
	public GameObject LoadingScene;
	/// <summary>
	/// Its fillAmount is reset to 0 by each loading coroutine and then follows the scene load's
	/// progress every frame.
	/// </summary>
	public Image LoadingBar;

	/// <summary>
	/// The advertisement panel: attemptToLoadAd moves it to (0, 0) to show it, and noThanksToAd
	/// moves it to y -2415 to hide it.
	/// </summary>
	public GameObject Advertisement;
	/// <summary>
	/// Only the image of the advertised airport is moved to (0, 0); the other images keep whatever
	/// position the editor gave them.
	/// </summary>
	public GameObject Airport_Boston_Image;
	public GameObject Airport_Castlegar_Image;
	public GameObject Airport_LaGuardia_Image;
	public GameObject Airport_LosAngeles_Image;
	public GameObject Airport_RockyMountain_Image;
	public GameObject Airport_TorontoIsland_Image;
	public GameObject Airport_Vancouver_Image;
	public GameObject Airport_Seattle_Image;
	public GameObject Airport_Gibraltar_Image;
	public GameObject Airport_SanDiego_Image;
	public GameObject Airport_Dallas_Image;

	/// <summary>
	/// Headline and body text of the advertisement, overwritten for the airport that was picked.
	/// </summary>
	public TextMeshProUGUI AirportName;
	public TextMeshProUGUI AirportDescription;


	//UnlockPanel
	public InputField inputField;
	/// <summary>
	/// Its text is replaced with a prompt when submitButton receives a code it does not recognise.
	/// </summary>
	public Text placeholderText;

	//buy buttons for locked levels
	public GameObject TorontoIsland_buy;
	/// <summary>
	/// Each airport's buy button is deactivated once that airport's key reads 1. Every access
	/// checks the reference for null, so an unassigned button is simply skipped.
	/// </summary>
	public GameObject RockyMountain_buy;
	public GameObject LaGuardia_buy;
	public GameObject Vancouver_buy;
	public GameObject Castlegar_buy;
	public GameObject LosAngeles_buy;
	public GameObject Boston_buy;
	public GameObject Seattle_buy;
	public GameObject Gibraltar_buy;
	public GameObject SanDiego_buy;
	public GameObject Dallas_buy;
	/// <summary>
	/// The code-entry panel: showUnlockPanel puts it at (0, 0), and hideUnlockPanel and
	/// cancelButton move it to y -900.
	/// </summary>
	public GameObject UnlockPanel;

	//unlock panel pricing labels 
	public Text TorontoIsland_buy_text;
	public Text RockyMountain_buy_text;
	public Text LaGuardia_buy_text;
	public Text Vancouver_buy_text;
	public Text Castlegar_buy_text;
	public Text LosAngeles_buy_text;
	public Text Boston_buy_text;
	public Text Seattle_buy_text;
	public Text Gibraltar_buy_text;
	public Text SanDiego_buy_text;
	public Text Dallas_buy_text;

	/// <summary>
	/// This object's own RectTransform, taken in Start. The popup methods call Find on it with
	/// paths under GetUnlockCode, so they rely on Start having run and on the path existing;
	/// otherwise Find returns null and the following GetComponent call throws.
	/// </summary>
	private RectTransform panelRectTransform;

	/// <summary>
	/// Lowercase airport key set by the *_selected handlers and read by unlockTheAirport; it is
	/// null until one of those handlers runs.
	/// </summary>
	public string selectedAirport;

	/// <summary>
	/// Only writes a log line; Start calls it just before attemptToLoadAd.
	/// </summary>
	public void setIAPPricing()
	{
		print("setIAPPricing() in UIControl_ChooseLevel.cs");
	}

	/// <summary>
	/// Runs once before the first frame, so the input settings, buy-button visibility and
	/// advertisement are in place before the player can interact.
	/// </summary>
	void Start()
	{
		iap = FindObjectOfType<Purchaser>();

		// Restricts the code field to integer input, which fits the all-digit codes that
		// submitButton compares against.
		inputField.contentType = InputField.ContentType.IntegerNumber;
		//Enforce this setting
		inputField.ForceLabelUpdate();
	    panelRectTransform = GetComponent<RectTransform>();

		//hide unlocked levels
		if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") == 1 && TorontoIsland_buy != null)
		{
			TorontoIsland_buy.SetActive(false);
		}

		// PlayerPrefs.GetInt returns 0 for a key that was never set, so an airport that was never
		// bought or unlocked keeps its buy button visible.
		if (PlayerPrefs.GetInt("playerOwns_Castlegar") == 1 && Castlegar_buy != null)
		{
			Castlegar_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_Boston") == 1 && Boston_buy != null)
		{
			Boston_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_RockyMountain") == 1 && RockyMountain_buy != null)
		{
			RockyMountain_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_LaGuardia") == 1 && LaGuardia_buy != null)
		{
			LaGuardia_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_Vancouver") == 1 && Vancouver_buy != null)
		{
			Vancouver_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_LosAngeles") == 1 && LosAngeles_buy != null)
		{
			LosAngeles_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_Seattle") == 1 && Seattle_buy != null)
		{
			Seattle_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_Gibraltar") == 1 && Gibraltar_buy != null)
		{
			Gibraltar_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_SanDiego") == 1 && SanDiego_buy != null)
		{
			SanDiego_buy.SetActive(false);
		}

		if (PlayerPrefs.GetInt("playerOwns_Dallas") == 1 && Dallas_buy != null)
		{
			Dallas_buy.SetActive(false);
		}

		// attemptToLoadAd runs after the buy buttons have been updated; both read the same
		// PlayerPrefs keys.
		setIAPPricing();
		attemptToLoadAd();

	}

    /// <summary>
    /// Draws one of eight slots (Toronto Island, Rocky Mountain, LaGuardia, Vancouver, Castlegar,
    /// Los Angeles, Boston, Seattle) and fills the advertisement for the airport drawn. Example: if
    /// three of the eight are owned, the draw lands on an unowned airport with probability 5/8 and
    /// on "Purchased" with probability 3/8; in the second case no content is written and the ad
    /// stays hidden.
    /// </summary>
    public void attemptToLoadAd()
    {
        // Either flag skips the whole method, including the firstPlay update at the end.
        if (GameManager.allLevelsUnlocked == true || GameManager.fullMobileVersion == true)
        {
            // every airport is available, so no advertisement is shown
        }else{

                // The order of these checks fixes the slot order, and each airport contributes
                // exactly one entry whether it is owned or not.
                if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") != 1)
                {
                    unpurchasedAirports.Add("TorontoIsland");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_RockyMountain") != 1)
                {
                    unpurchasedAirports.Add("RockyMountain");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_LaGuardia") != 1)
                {
                    unpurchasedAirports.Add("LaGuardia");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_Vancouver") != 1)
                {
                    unpurchasedAirports.Add("Vancouver");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_Castlegar") != 1)
                {
                    unpurchasedAirports.Add("Castlegar");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_LosAngeles") != 1)
                {
                    unpurchasedAirports.Add("LosAngeles");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_Boston") != 1)
                {
                    unpurchasedAirports.Add("Boston");
                } else { unpurchasedAirports.Add("Purchased"); }

                if (PlayerPrefs.GetInt("playerOwns_Seattle") != 1)
                {
                    unpurchasedAirports.Add("Seattle");
                } else { unpurchasedAirports.Add("Purchased"); }

                // Random.Range with int arguments excludes the upper bound, so the index runs from
                // 0 to Count - 1. The list cannot be empty here because eight entries were just
                // added.
                chosenAdvertisement = unpurchasedAirports[Random.Range(0,unpurchasedAirports.Count)];

                // Moves the chosen airport's image into view and rewrites the headline and
                // description; "Purchased" matches no case and leaves the ad content as it was.
                switch (chosenAdvertisement)
                {
                    case "TorontoIsland":
                        Airport_TorontoIsland_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Toronto Island!";
                        AirportDescription.text = "A small, busy airport\n3 crossing runways\n\n4 gates";
                        break;
                    case "RockyMountain":
                        Airport_RockyMountain_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Rocky Mountain!";
                        AirportDescription.text = "Our favourite airport!\n3 runways\n4 gates";
                        break;
                    case "LaGuardia":
                        Airport_LaGuardia_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try La Guardia!";
                        AirportDescription.text = "For advanced players\n2 crossing runways\n8 gates";
                        break;
                    case "Vancouver":
                        Airport_Vancouver_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Vancouver Harbour";
                        AirportDescription.text = "It's a water-drome!\nGood for beginners\n2 runways\n";
                        break;
                    case "Castlegar":
                        Airport_Castlegar_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Castlegar fire!";
                        AirportDescription.text = "A firefighting operation\nA passenger terminal\nOne runway\n8 gates";
                        break;
                    case "LosAngeles":
                        Airport_LosAngeles_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Los Angeles!";
                        AirportDescription.text = "our most popular airport\n4 parallel runways\n12 gates";
                        break;
                    case "Boston":
                        Airport_Boston_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Boston!";
                        AirportDescription.text = "A complex airport\nmany conflict points\n5 crossing runways\n8 gates";
                        break;
                    case "Seattle":
                        Airport_Seattle_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Seattle!";
                        AirportDescription.text = "Heavy traffic\n3 parallel runways\n12 gates";
                        break;
                    case "Gibraltar":
                        Airport_Boston_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Gibraltar!";
                        AirportDescription.text = "Single runway\nvehicle crossing!\na deadly backtrack";
                        break;
                    case "SanDiego":
                        Airport_Boston_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try San Diego!";
                        AirportDescription.text = "A single runway\nheavy traffic\n12 gates";
                        break;
                    case "Dallas":
                        Airport_Boston_Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                        AirportName.text = "Try Dallas!";
                        AirportDescription.text = "A complex airport\nmany conflict points\n5 crossing runways\n12 gates";
                        break;            
                }
               
               // The panel appears only on mobile builds, only once GameManager.firstPlay is
               // already false, and only when the draw picked a real airport.
               if (GameManager.forMobile == true && GameManager.firstPlay == false && chosenAdvertisement != "Purchased")
                {
                    Advertisement.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                }

                // Cleared after the check above, so the first pass through this method never shows
                // the ad but later passes can.
                GameManager.firstPlay = false;
        } 
    }

    /// <summary>
    /// Starts the store purchase for chosenAdvertisement through the matching Buy_ method on the
    /// Purchaser, then hides the advertisement on every path. An empty or "Purchased" value does
    /// nothing except hide the ad; a missing Purchaser also logs an error.
    /// </summary>
    public void makePurchaseThroughAdvertisement()
    {
             switch(chosenAdvertisement)
                {
                    case "TorontoIsland":
                        if (iap != null) iap.Buy_toronto_island();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "RockyMountain":
                         if (iap != null) iap.Buy_rocky_mountain();
                         else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "LaGuardia":
                        if (iap != null) iap.Buy_laguardia();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Vancouver":
                        if (iap != null) iap.Buy_vancouver();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Castlegar":
                        if (iap != null) iap.Buy_castlegar();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "LosAngeles":
                        if (iap != null) iap.Buy_los_angeles();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Boston":
                        if (iap != null) iap.Buy_boston();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Seattle":
                         if (iap != null) iap.Buy_seattle();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Gibraltar":
                        if (iap != null) iap.Buy_gibraltar();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "SanDiego":
                        if (iap != null) iap.Buy_san_diego();
                        else Debug.LogError("IAPStoreManager not found");
                        break;
                    case "Dallas":
                        if (iap != null) iap.Buy_dallas();
                        else Debug.LogError("IAPStoreManager not found");
                        break;            
                }

            noThanksToAd();
    }

    /// <summary>
    /// Hides the advertisement by moving it off-screen rather than deactivating it, the same way
    /// the other panels in this class are hidden.
    /// </summary>
    public void noThanksToAd()
    {
        Advertisement.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0, -2415);
    }

    /// <summary>
    /// Application.Quit has no effect when running inside the editor.
    /// </summary>
    public void quitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Polls the keyboard every frame: pressing Return or releasing keypad Enter submits the code
    /// field, whether or not the unlock panel is on screen.
    /// </summary>
    void Update()
    {
        if ((Input.GetKeyDown("return")) || (Input.GetKeyUp("enter")))
        {
            submitButton();
        }
    }

    /// <summary>
    /// Clears any earlier entry, then calls Select and ActivateInputField so the field has focus
    /// and typing goes straight into it.
    /// </summary>
    public void showUnlockPanel()
    {
        UnlockPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        inputField.text = "";
        inputField.Select();
        inputField.ActivateInputField();
    }

    public void hideUnlockPanel()
    {
        UnlockPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0, -900);
    }

    /// <summary>
    /// Shows the help popup under GetUnlockCode; hideHelpWithUnlockPopup moves it back to y -900.
    /// </summary>
    public void showHelpWithUnlockPopup()
    {
        panelRectTransform.Find("GetUnlockCode/HelpWithUnlock").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    public void hideHelpWithUnlockPopup()
    {
        panelRectTransform.Find("GetUnlockCode/HelpWithUnlock").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
    }

    /// <summary>
    /// First step of the claim flow: the player picks an airport in this popup, and each *_selected
    /// handler records the choice and moves on to the wait popup.
    /// </summary>
    public void showWhichAirportDidYouBuyPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WhichAirportDidYouBuy").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Stores a lowercase key that matches a case in unlockTheAirport, then hides this popup, which
    /// in turn opens the wait popup; the handlers below repeat this for their own airports.
    /// </summary>
    public void torontoisland_selected()
    {
        selectedAirport = "torontoisland";
        hideWhichAirportDidYouBuyPopup();
    }

    public void rockymountain_selected()
    {
        selectedAirport = "rockymountain";
        hideWhichAirportDidYouBuyPopup();
    }

    public void laguardia_selected()
    {
        selectedAirport = "laguardia";
        hideWhichAirportDidYouBuyPopup();
    }

    public void vancouver_selected()
    {
        selectedAirport = "vancouver";
        hideWhichAirportDidYouBuyPopup();
    }

    public void castlegar_selected()
    {
        selectedAirport = "castlegar";
        hideWhichAirportDidYouBuyPopup();
    }

    public void boston_selected()
    {
        selectedAirport = "boston";
        hideWhichAirportDidYouBuyPopup();
    }

    public void losangeles_selected()
    {
        selectedAirport = "losangeles";
        hideWhichAirportDidYouBuyPopup();
    }

    public void seattle_selected()
    {
        selectedAirport = "seattle";
        hideWhichAirportDidYouBuyPopup();
    }

    public void gibraltar_selected()
    {
        selectedAirport = "gibraltar";
        hideWhichAirportDidYouBuyPopup();
    }

    public void sandiego_selected()
    {
        selectedAirport = "sandiego";
        hideWhichAirportDidYouBuyPopup();
    }

    public void dallas_selected()
    {
        selectedAirport = "dallas";
        hideWhichAirportDidYouBuyPopup();
    }

    /// <summary>
    /// Dispatches on selectedAirport to the matching unlock_ method. Switching on a null string is
    /// legal in C#, so null or any unknown value simply matches no case and nothing changes.
    /// </summary>
    public void unlockTheAirport()
    {
        
        switch (selectedAirport)
        {
            case "torontoisland":
                unlock_torontoisland();
                break;

            case "rockymountain":
                unlock_rockymountain();
                break;

            case "laguardia":
                unlock_laguardia();
                break;

            case "vancouver":
                unlock_vancouver();
                break;

            case "castlegar":
                unlock_castlegar();
                break;

            case "boston":
                unlock_boston();
                break;

            case "losangeles":
                unlock_losangeles();
                break;

            case "seattle":
                unlock_seattle();
                break;

            case "gibraltar":
                unlock_gibraltar();
                break;

            case "sandiego":
                unlock_sandiego();
                break;

            case "dallas":
                unlock_dallas();
                break;
        }
    }

    /// <summary>
    /// Marks the airport as owned and hides its buy button. Start, attemptToLoadAd and selectLevel2
    /// read this same key, so the change also shows up when this screen loads again.
    /// </summary>
    public void unlock_torontoisland()
    {
        PlayerPrefs.SetInt("playerOwns_TorontoIsland", 1);
        
        if (TorontoIsland_buy != null)
        {
            TorontoIsland_buy.SetActive(false);
        }

    }

    /// <summary>
    /// Same pattern as the other unlock_ methods: set the key to 1, then deactivate the buy button
    /// if one is assigned.
    /// </summary>
    public void unlock_rockymountain()
    {
        PlayerPrefs.SetInt("playerOwns_RockyMountain", 1);

        if (RockyMountain_buy != null)
        {
            RockyMountain_buy.SetActive(false);
        }
    }

    public void unlock_laguardia()
    {
        PlayerPrefs.SetInt("playerOwns_LaGuardia", 1);

        if (LaGuardia_buy != null)
        {
            LaGuardia_buy.SetActive(false);
        }
    }

    public void unlock_vancouver()
    {
        PlayerPrefs.SetInt("playerOwns_Vancouver", 1);

        if (Vancouver_buy != null)
        {
            Vancouver_buy.SetActive(false);
        }

    }

    public void unlock_castlegar()
    {
        PlayerPrefs.SetInt("playerOwns_Castlegar", 1);

        if (Castlegar_buy != null)
        {
            Castlegar_buy.SetActive(false);
        }

    }

    public void unlock_boston()
    {
        PlayerPrefs.SetInt("playerOwns_Boston", 1);

        if (Boston_buy != null)
        {
            Boston_buy.SetActive(false);
        }

    }

    public void unlock_losangeles()
    {
        PlayerPrefs.SetInt("playerOwns_LosAngeles", 1);

        if (LosAngeles_buy != null)
        {
            LosAngeles_buy.SetActive(false);
        }

    }

    public void unlock_seattle()
    {
        PlayerPrefs.SetInt("playerOwns_Seattle", 1);

        if (Seattle_buy != null)
        {
            Seattle_buy.SetActive(false);
        }

    }

    public void unlock_gibraltar()
    {
        PlayerPrefs.SetInt("playerOwns_Gibraltar", 1);

        if (Gibraltar_buy != null)
        {
            Gibraltar_buy.SetActive(false);
        }

    }

    public void unlock_sandiego()
    {
        PlayerPrefs.SetInt("playerOwns_SanDiego", 1);

        if (SanDiego_buy != null)
        {
            SanDiego_buy.SetActive(false);
        }

    }

    public void unlock_dallas()
    {
        PlayerPrefs.SetInt("playerOwns_Dallas", 1);

        if (Dallas_buy != null)
        {
            Dallas_buy.SetActive(false);
        }

    }

    /// <summary>
    /// Closes the airport-choice popup without starting the wait popup, unlike
    /// hideWhichAirportDidYouBuyPopup.
    /// </summary>
    public void cancelWhichAirportDidYouBuyPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WhichAirportDidYouBuy").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
    }

    /// <summary>
    /// Hides the choice popup and starts the timed sequence: the wait popup for 8 seconds, then the
    /// unlocked popup for 5 seconds.
    /// </summary>
    public void hideWhichAirportDidYouBuyPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WhichAirportDidYouBuy").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
        showWaitWhileWeCheckPopup();
    }

    /// <summary>
    /// Invoke calls the method by its string name after 8 seconds, so renaming
    /// hideWaitWhileWeCheckPopup silently breaks the chain. Calling this method again before the
    /// first invoke fires queues a second one.
    /// </summary>
    public void showWaitWhileWeCheckPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WaitWhileWeCheck").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Invoke("hideWaitWhileWeCheckPopup", 8);
    }

    /// <summary>
    /// This step only moves popups; ownership changes happen only in the unlock_ methods and
    /// submitButton.
    /// </summary>
    public void hideWaitWhileWeCheckPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WaitWhileWeCheck").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
        showWeHaveUnlockedPopup();
    }

    /// <summary>
    /// Stays on screen for 5 seconds, then hides itself through Invoke.
    /// </summary>
    public void showWeHaveUnlockedPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WeHaveUnlocked").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Invoke("hideWeHaveUnlockedPopup", 5);
    }

    public void hideWeHaveUnlockedPopup()
    {
        panelRectTransform.Find("GetUnlockCode/WeHaveUnlocked").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
    }

    /// <summary>
    /// Compares the field text exactly against fixed four-digit codes. One code sets all eight keys
    /// that attemptToLoadAd checks, each other code sets one airport's key, and every match closes
    /// the panel. Any other text, including an empty field, clears the field, swaps the placeholder
    /// and refocuses it for another try.
    /// </summary>
    public void submitButton()
    {
        switch (inputField.text.ToString())
        {
            case "1947": //unlock everything but Dallas, Gibraltar and San Diego
                PlayerPrefs.SetInt("playerOwns_TorontoIsland", 1);
                if (TorontoIsland_buy != null)
                {
                    TorontoIsland_buy.SetActive(false);
                }
                PlayerPrefs.SetInt("playerOwns_Castlegar", 1);
	            if (Castlegar_buy != null)
	            { Castlegar_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_Boston", 1);
				if (Boston_buy != null)
				{ Boston_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_RockyMountain", 1);
				if (RockyMountain_buy != null)
				{ RockyMountain_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_LaGuardia", 1);
				if (LaGuardia_buy != null)
				{ LaGuardia_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_Vancouver", 1);
				if (Vancouver_buy != null)
				{ Vancouver_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_LosAngeles", 1);
				if (LosAngeles_buy != null)
				{ LosAngeles_buy.SetActive(false); }
				PlayerPrefs.SetInt("playerOwns_Seattle", 1);
				if (Seattle_buy != null)
				{ Seattle_buy.SetActive(false); }
                // The panel closes only on a recognised code; the default branch keeps it open.
                hideUnlockPanel();
                break;

            case "3826":
	            PlayerPrefs.SetInt("playerOwns_TorontoIsland", 1);
	            if (TorontoIsland_buy != null)
		            TorontoIsland_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "5701":
				PlayerPrefs.SetInt("playerOwns_Castlegar", 1);
				if (Castlegar_buy != null)
					Castlegar_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "8342":
				PlayerPrefs.SetInt("playerOwns_Boston", 1);
				if (Boston_buy != null)
					Boston_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "2195":
				PlayerPrefs.SetInt("playerOwns_RockyMountain", 1);
				if (RockyMountain_buy != null)
					RockyMountain_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "4678":
				PlayerPrefs.SetInt("playerOwns_LaGuardia", 1);
				if (LaGuardia_buy != null)
					LaGuardia_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "9034":
				PlayerPrefs.SetInt("playerOwns_Vancouver", 1);
				if (Vancouver_buy != null)
					Vancouver_buy.SetActive(false);
				hideUnlockPanel();
				break;

			case "6510":
				PlayerPrefs.SetInt("playerOwns_LosAngeles", 1);
				if (LosAngeles_buy != null)
					LosAngeles_buy.SetActive(false);
	            hideUnlockPanel();
	            break;

            case "7289":
	            PlayerPrefs.SetInt("playerOwns_Seattle", 1);
	            if (Seattle_buy != null)
					Seattle_buy.SetActive(false);
				hideUnlockPanel();
				break;

			// Clearing the field lets the placeholder text show, and refocusing lets the player
			// type again without tapping the field.
			default:
                inputField.text = "";
				placeholderText.text = "Please support us :)";
                inputField.Select();
                inputField.ActivateInputField();
                break;
        }
    }

    /// <summary>
    /// Performs the same move as hideUnlockPanel.
    /// </summary>
    public void cancelButton()
    {
        //close panel
        UnlockPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
    }

    /// <summary>
    /// Goes through pleaseWait, which starts the coroutine; an iterator method does nothing unless
    /// StartCoroutine runs it.
    /// </summary>
    public void selectIntro()
    {
        pleaseWait();
    }

    public void pleaseWait()
    {
        StartCoroutine(IntroCoroutine());
    }

    /// <summary>
    /// Starts loading the Intro scene, detaches the Purchaser listeners, then updates the bar once
    /// per frame until the load finishes. AsyncOperation.progress stops near 0.9 until the scene
    /// activates, so the bar usually jumps from there straight to the scene switch.
    /// </summary>
    IEnumerator IntroCoroutine()
    {
        var async = SceneManager.LoadSceneAsync("Intro");
        removePurchaserListeners();
        // Reset so the bar starts empty even if an earlier load left it partly filled.
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Kingston, Jamaica has no ownership check, so it always loads. The GameManager fields set
    /// here are static, so they keep their values after the scene changes.
    /// </summary>
    public void selectLevel1()
    {
        GameManager.airport = Airport.KingstonJamaica;
        GameManager.chooseRunwayButtonA = "RUNWAY 12";
        GameManager.chooseRunwayButtonB = "RUNWAY 30";
        StartCoroutine(Level1Coroutine());
    }

    IEnumerator Level1Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// The GameManager fields are written before the ownership test, so tapping a locked airport
    /// still changes GameManager.airport and the runway labels even though no scene loads.
    /// </summary>
    public void selectLevel2()
    {
        GameManager.airport = Airport.TorontoIsland;
        GameManager.chooseRunwayButtonA = "RUNWAYS 24,26,33";
        GameManager.chooseRunwayButtonB = "RUNWAYS 06,08,15";
        if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level2Coroutine());
        }
    }

    /// <summary>
    /// Every level coroutine loads the same ChooseTrafficPattern scene; the only thing that tells
    /// the airports apart is the value already stored in GameManager.airport.
    /// </summary>
    IEnumerator Level2Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel3()
    {
        GameManager.airport = Airport.RockyMountain;
        GameManager.chooseRunwayButtonA = "RUNWAYS 03, 30L, 30R";
        GameManager.chooseRunwayButtonB = "RUNWAYS 21, 12L, 12R";
        if (PlayerPrefs.GetInt("playerOwns_RockyMountain") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level3Coroutine());
        }
    }

    IEnumerator Level3Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// The print calls log the stored ownership value and the allLevelsUnlocked flag before running
    /// the same check the other levels use.
    /// </summary>
    public void selectLevel4()
    {
        print("selectlevel4");
        GameManager.airport = Airport.LaGuardia;
        GameManager.chooseRunwayButtonA = "RUNWAYS 04, 13";
        GameManager.chooseRunwayButtonB = "RUNWAYS 22, 31";
        print("playerOwns = " + PlayerPrefs.GetInt("playerOwns_LaGuardia"));
        print(GameManager.allLevelsUnlocked);
        if (PlayerPrefs.GetInt("playerOwns_LaGuardia") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level4Coroutine());
        }
    }

    IEnumerator Level4Coroutine()
    {
        print("async lga");
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel5()
    {
        GameManager.airport = Airport.Vancouver;
        GameManager.chooseRunwayButtonA = "RUNWAYS 09, 17";
        GameManager.chooseRunwayButtonB = "RUNWAYS 27, 35";
        if (PlayerPrefs.GetInt("playerOwns_Vancouver") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level5Coroutine());
        }
    }

    IEnumerator Level5Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel6()
    {
        GameManager.airport = Airport.Castlegar;
        GameManager.chooseRunwayButtonA = "RUNWAY 15";
        GameManager.chooseRunwayButtonB = "RUNWAY 33";
        if (PlayerPrefs.GetInt("playerOwns_Castlegar") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level6Coroutine());
        }
    }

    IEnumerator Level6Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel7()
    {
        GameManager.airport = Airport.LosAngeles;
        GameManager.chooseRunwayButtonA = "RUNWAYS 06LR, 07LR";
        GameManager.chooseRunwayButtonB = "RUNWAYS 24LR, 25LR";
        if (PlayerPrefs.GetInt("playerOwns_LosAngeles") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level7Coroutine());
        }
    }

    IEnumerator Level7Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel8()
    {
        GameManager.airport = Airport.Boston;
        GameManager.chooseRunwayButtonA = "RUNWAY 04LR, 09";
        GameManager.chooseRunwayButtonB = "RUNWAY 32, 33L, 27";
        if (PlayerPrefs.GetInt("playerOwns_Boston") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level8Coroutine());
        }
    }

    IEnumerator Level8Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Label B is set before A here; the order has no effect because both are plain field writes.
    /// </summary>
    public void selectLevel9()
    {
        GameManager.airport = Airport.Seattle;
        GameManager.chooseRunwayButtonB = "RUNWAY 34's";
        GameManager.chooseRunwayButtonA = "RUNWAY 16's";
        if (PlayerPrefs.GetInt("playerOwns_Seattle") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level9Coroutine());
        }
    }

    IEnumerator Level9Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Uses the same runway labels as Boston. Loading is gated on the Gibraltar key, which within
    /// this class only unlock_gibraltar sets.
    /// </summary>
    public void selectLevel10()
    {
        GameManager.airport = Airport.Gibraltar;
        GameManager.chooseRunwayButtonA = "RUNWAY 04LR, 09";
        GameManager.chooseRunwayButtonB = "RUNWAY 32, 33L, 27";
        if (PlayerPrefs.GetInt("playerOwns_Gibraltar") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level10Coroutine());
        }
    }

    IEnumerator Level10Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    public void selectLevel11()
    {
        GameManager.airport = Airport.SanDiego;
        GameManager.chooseRunwayButtonA = "RUNWAY 04LR, 09";
        GameManager.chooseRunwayButtonB = "RUNWAY 32, 33L, 27";
        if (PlayerPrefs.GetInt("playerOwns_SanDiego") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level11Coroutine());
        }
    }

    IEnumerator Level11Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Like selectLevel10 and selectLevel11: Boston's runway labels, gated on this airport's own
    /// key or on allLevelsUnlocked.
    /// </summary>
    public void selectLevel12()
    {
        GameManager.airport = Airport.Dallas;
        GameManager.chooseRunwayButtonA = "RUNWAY 04LR, 09";
        GameManager.chooseRunwayButtonB = "RUNWAY 32, 33L, 27";
        if (PlayerPrefs.GetInt("playerOwns_Dallas") == 1 || GameManager.allLevelsUnlocked == true)
        {
            StartCoroutine(Level12Coroutine());
        }
    }

    IEnumerator Level12Coroutine()
    {
        var async = SceneManager.LoadSceneAsync("ChooseTrafficPattern");
        removePurchaserListeners();
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }

    /// <summary>
    /// Searches the scene again instead of reusing iap, so it can find a Purchaser that did not
    /// exist when Start ran; if none is found, it does nothing.
    /// </summary>
    void removePurchaserListeners()
    {
        var purchaser = FindObjectOfType<Purchaser>();
        if (purchaser != null) purchaser.removeListeners();
    }
}

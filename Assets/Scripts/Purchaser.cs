/*
 * Sells eleven non-consumable level unlocks through Unity IAP and keeps the ChooseLevel scene's
 * buy buttons, price labels and waiting text in step with what the player owns. One persistent
 * instance registers the products. Once the store reports ready, it binds scene objects by name,
 * fills in localized prices, copies store receipts into PlayerPrefs ownership flags and hides
 * buttons for owned levels. Each later load of ChooseLevel repeats that binding and sync.
 * Ownership is kept as PlayerPrefs keys named playerOwns_X set to 1, which checkForUnlockedLevels
 * and Start read back. A purchase flows from a Buy_ method through BuyProductID to the store,
 * which answers through ProcessPurchase or OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

/// <summary>
/// A restore is mainly for iOS reinstalls. On Android, Google Play transaction restore is unavailable in
/// Unity IAP, so we sync from receipts + player prefs.
/// Also, Google Play only allows you to purchase the same product once... unless you return the item via cancelation.
/// </summary>
public class Purchaser : MonoBehaviour, IDetailedStoreListener
{
    public GameObject HelpButton;

    /// <summary>
    /// The one surviving instance; Awake destroys any other copy, so only this one listens for
    /// scene loads and store callbacks.
    /// </summary>
    private static Purchaser playerInstance;
    /// <summary>
    /// Null until OnInitialized runs; IsInitialized and the store lookups below test it before use.
    /// </summary>
    private IStoreController m_StoreController;          // The Unity Purchasing system.
    /// <summary>
    /// Needed only on iPhone and macOS players, where IsInitialized also requires it and
    /// RestorePurchases calls through it.
    /// </summary>
    private IAppleExtensions m_AppleExtensions;				// The iOS Extensions

    // Product identifiers for all products capable of being purchased: 
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)
    private static string toronto_island = "toronto_island";
    private static string rocky_mountain = "rocky_mountain";
    private static string laguardia = "laguardia";
    private static string vancouver = "vancouver";
    private static string castlegar = "castlegar";
    private static string los_angeles = "los_angeles";
    private static string boston = "boston";
    private static string seattle = "seattle";
    private static string gibraltar = "gibraltar";
    /// <summary>
    /// The general id string held here is "sandiego", without the underscore the field name has.
    /// </summary>
    private static string san_diego = "sandiego";
    private static string dallas = "dallas";

    /// <summary>
    /// App Store ids; AddNC pairs each one with its general id, and this class only ever looks
    /// products up by the general ids.
    /// </summary>
    private static string iOS_toronto_island = "com.evsarex.ios_airportmadness3d_toronto_island_b";
    private static string iOS_rocky_mountain = "com.evsarex.ios_airportmadness3d_rocky_mountain_b";
    private static string iOS_laguardia = "com.evsarex.ios_airportmadness3d_laguardia_b";
    private static string iOS_vancouver = "com.evsarex.ios_airportmadness3d_vancouver_b";
    private static string iOS_castlegar = "com.evsarex.ios_airportmadness3d_castlegar_b";
    private static string iOS_los_angeles = "com.evsarex.ios_airportmadness3d_los_angeles_b";
    private static string iOS_boston = "com.evsarex.ios_airportmadness3d_boston_b";
    private static string iOS_seattle = "com.evsarex.ios_airportmadness3d_seattle_b";
    private static string iOS_gibraltar = "com.evsarex.ios_airportmadness3d_gibraltar_b";
    private static string iOS_sandiego = "com.evsarex.ios_airportmadness3d_sandiego_b";
    private static string iOS_dallas = "com.evsarex.ios_airportmadness3d_dallas_b";

    /// <summary>
    /// Google Play ids, paired the same way in InitializePurchasing.
    /// </summary>
    private static string android_toronto_island = "com.evsarex.android_airportmadness3d_toronto_island";
    private static string android_rocky_mountain = "com.evsarex.android_airportmadness3d_rocky_mountain";
    private static string android_laguardia = "com.evsarex.android_airportmadness3d_laguardia";
    private static string android_vancouver = "com.evsarex.android_airportmadness3d_vancouver";
    private static string android_castlegar = "com.evsarex.android_airportmadness3d_castlegar";
    private static string android_los_angeles = "com.evsarex.android_airportmadness3d_los_angeles";
    private static string android_boston = "com.evsarex.android_airportmadness3d_boston";
    private static string android_seattle = "com.evsarex.android_airportmadness3d_seattle";
    private static string android_gibraltar = "com.evsarex.android_airportmadness3d_gibraltar";
    private static string android_sandiego = "com.evsarex.android_airportmadness3d_sandiego";
    private static string android_dallas = "com.evsarex.android_airportmadness3d_dallas";

    /// <summary>
    /// Sale names already posted during this run. It lives only in memory, so it starts empty on
    /// each launch, and a name is posted at most once until then.
    /// </summary>
    public List<string> purchasesSubmittedToDatabase = new List<string>();

    // UI
    public GameObject TorontoIsland_buy;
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
    public GameObject RestorePurchasesButton;
    /// <summary>
    /// Rebound by name in setSceneObjects. It is shown while a store request is pending and hidden
    /// by most result paths, including every call to checkForUnlockedLevels.
    /// </summary>
    public GameObject pleaseWaitText;

    /// <summary>
    /// Filled by TrySetPrice. setSceneObjects replaces each one with the Text found under its buy
    /// button or, failing that, a separate object named like the button with _text appended.
    /// </summary>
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

    /// <summary>Buy buttons plus the restore button.</summary>
    private IEnumerable<Button> GetAllBuyButtons()
    {
        if (TorontoIsland_buy != null) { Button b = TorontoIsland_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (RockyMountain_buy != null) { Button b = RockyMountain_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (LaGuardia_buy != null) { Button b = LaGuardia_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Vancouver_buy != null) { Button b = Vancouver_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Castlegar_buy != null) { Button b = Castlegar_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (LosAngeles_buy != null) { Button b = LosAngeles_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Boston_buy != null) { Button b = Boston_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Seattle_buy != null) { Button b = Seattle_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Gibraltar_buy != null) { Button b = Gibraltar_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (SanDiego_buy != null) { Button b = SanDiego_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (Dallas_buy != null) { Button b = Dallas_buy.GetComponent<Button>(); if (b != null) yield return b; }
        if (RestorePurchasesButton != null) { Button b = RestorePurchasesButton.GetComponent<Button>(); if (b != null) yield return b; }
    }

    /// <summary>Full Mobile + All Levels: no store UI is needed.</summary>
    private static bool IsFullUnlockActive()
    {
        // Both static flags must be true; either one false leaves the store UI in play.
        return GameManager.fullMobileVersion && GameManager.allLevelsUnlocked;
    }

    /// <summary>
    /// Removing the handler before adding it keeps exactly one copy attached, so addListeners can
    /// run after OnInitialized and on every ChooseLevel load without one tap firing a purchase
    /// twice. The !go and !b tests use Unity's object truth check, so a destroyed object counts as
    /// missing just like a null field.
    /// </summary>
    private static void WireButton(GameObject go, UnityEngine.Events.UnityAction handler)
    {
        if (!go) return;
        var b = go.GetComponent<Button>();
        if (!b) return;
        b.onClick.RemoveListener(handler);
        b.onClick.AddListener(handler);
    }

    /// <summary>
    /// Reverse of WireButton; removing a handler that was never added has no effect.
    /// </summary>
    private static void UnwireButton(GameObject go, UnityEngine.Events.UnityAction handler)
    {
        if (!go) return;
        var b = go.GetComponent<Button>();
        if (!b) return;
        b.onClick.RemoveListener(handler);
    }

    /// <summary>
    /// Also covers the restore button, since GetAllBuyButtons includes it.
    /// </summary>
    private void SetBuyButtonsInteractable(bool interactable)
    {
        foreach (Button b in GetAllBuyButtons())
            b.interactable = interactable;
    }

    /// <summary>
    /// Under the full unlock the waiting text is forced off whatever show asks for, so no caller
    /// can leave it up there.
    /// </summary>
    private void ShowPleaseWait(bool show)
    {
        if (pleaseWaitText != null)
        {
            if (IsFullUnlockActive())
            {
                SafeSetActive(pleaseWaitText, false);
                return;
            }
            pleaseWaitText.SetActive(show);
        }
    }

    /// <summary>
    /// Outside ChooseLevel this does nothing, and the fields keep their old references. Binding
    /// uses GameObject.Find, which only returns active objects. A button already hidden in this
    /// scene is therefore bound as null, and its Text is then looked up only by the fallback name.
    /// </summary>
    public void setSceneObjects()
    {
        if (!IsChooseLevelScene())
            return;
        // Hidden straight after it is found, so it starts off until a request shows it.
        pleaseWaitText = FindGO("pleaseWait");
        SafeSetActive(pleaseWaitText, false);


        BindButtonAndText(ref TorontoIsland_buy, ref TorontoIsland_buy_text, "TorontoIsland_buy", "TorontoIsland_buy_text");
        BindButtonAndText(ref RockyMountain_buy, ref RockyMountain_buy_text, "RockyMountain_buy", "RockyMountain_buy_text");
        BindButtonAndText(ref LaGuardia_buy, ref LaGuardia_buy_text, "LaGuardia_buy", "LaGuardia_buy_text");
        BindButtonAndText(ref Vancouver_buy, ref Vancouver_buy_text, "Vancouver_buy", "Vancouver_buy_text");
        BindButtonAndText(ref Castlegar_buy, ref Castlegar_buy_text, "Castlegar_buy", "Castlegar_buy_text");
        BindButtonAndText(ref LosAngeles_buy, ref LosAngeles_buy_text, "LosAngeles_buy", "LosAngeles_buy_text");
        BindButtonAndText(ref Boston_buy, ref Boston_buy_text, "Boston_buy", "Boston_buy_text");
        BindButtonAndText(ref Seattle_buy, ref Seattle_buy_text, "Seattle_buy", "Seattle_buy_text");
        BindButtonAndText(ref Gibraltar_buy, ref Gibraltar_buy_text, "Gibraltar_buy", "Gibraltar_buy_text");
        BindButtonAndText(ref SanDiego_buy, ref SanDiego_buy_text, "SanDiego_buy", "SanDiego_buy_text");
        BindButtonAndText(ref Dallas_buy, ref Dallas_buy_text, "Dallas_buy", "Dallas_buy_text");
    }

    /// <summary>
    /// Skips any button that is not bound; repeated calls leave one handler per button because
    /// WireButton removes before adding.
    /// </summary>
    public void addListeners()
    {
        WireButton(TorontoIsland_buy, Buy_toronto_island);
        WireButton(RockyMountain_buy, Buy_rocky_mountain);
        WireButton(LaGuardia_buy, Buy_laguardia);
        WireButton(Vancouver_buy, Buy_vancouver);
        WireButton(Castlegar_buy, Buy_castlegar);
        WireButton(LosAngeles_buy, Buy_los_angeles);
        WireButton(Boston_buy, Buy_boston);
        WireButton(Seattle_buy, Buy_seattle);
        WireButton(Gibraltar_buy, Buy_gibraltar);
        WireButton(SanDiego_buy, Buy_san_diego);
        WireButton(Dallas_buy, Buy_dallas);
        WireButton(RestorePurchasesButton, RestorePurchases);
    }

    /// <summary>
    /// Called by ApplyFullMobileUnlockState so the hidden buttons carry no purchase handlers.
    /// </summary>
    public void removeListeners()
    {
        UnwireButton(TorontoIsland_buy, Buy_toronto_island);
        UnwireButton(RockyMountain_buy, Buy_rocky_mountain);
        UnwireButton(LaGuardia_buy, Buy_laguardia);
        UnwireButton(Vancouver_buy, Buy_vancouver);
        UnwireButton(Castlegar_buy, Buy_castlegar);
        UnwireButton(LosAngeles_buy, Buy_los_angeles);
        UnwireButton(Boston_buy, Buy_boston);
        UnwireButton(Seattle_buy, Buy_seattle);
        UnwireButton(Gibraltar_buy, Buy_gibraltar);
        UnwireButton(SanDiego_buy, Buy_san_diego);
        UnwireButton(Dallas_buy, Buy_dallas);
        UnwireButton(RestorePurchasesButton, RestorePurchases);
    }

    private static bool IsChooseLevelScene()
    {
        // Compares the exact scene name; binding, pricing and OnSceneLoaded all key off this same
        // string.
        return SceneManager.GetActiveScene().name == "ChooseLevel";
    }

    private static GameObject FindGO(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// GetComponentInChildren checks the root itself and, with true, inactive children as well. The
    /// fallback name is tried only when the button is missing or has no Text. Returns null when
    /// neither turns one up, and TrySetPrice then skips that label.
    /// </summary>
    private static Text FindTextOn(GameObject root, string fallbackName = null)
    {
        // Prefer the Text on the button itself
        if (root != null)
        {
            var t = root.GetComponentInChildren<Text>(true);
            if (t != null) return t;
        }
        // Fallback: separate GO named e.g. "TorontoIsland_buy_text"
        if (!string.IsNullOrEmpty(fallbackName))
        {
            var go = GameObject.Find(fallbackName);
            if (go != null) return go.GetComponent<Text>();
        }
        return null;
    }

    /// <summary>
    /// Overwrites both fields even when the lookup fails, so a missing object leaves null rather
    /// than a reference left over from an earlier scene.
    /// </summary>
    private static void BindButtonAndText(ref GameObject goField, ref Text textField, string rootName, string optionalTextGO = null)
    {
        goField = FindGO(rootName);
        textField = FindTextOn(goField, optionalTextGO);
    }

    private static void SafeSetActive(GameObject go, bool active)
    {
        if (go != null) go.SetActive(active);
    }

    /// <summary>
    /// Keeps the first instance alive across scenes. Any later copy destroys its own GameObject and
    /// returns before subscribing, so sceneLoaded is subscribed exactly once.
    /// </summary>
    private void Awake()
    {
        if (playerInstance != null && playerInstance != this)
        {
            Destroy(gameObject);
            return;
        }

        playerInstance = this;
        DontDestroyOnLoad(gameObject);
        // Fire only after this scene is active — not at DontDestroyOnLoad time (Time.timeScale 0 + main menu race).
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Only the registered instance unsubscribes and clears the static, because destroyed
    /// duplicates never subscribed.
    /// </summary>
    private void OnDestroy()
    {
        if (playerInstance == this)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
            playerInstance = null;
        }
    }

    void Start()
    {
        // Moves the restore button off-screen to x -1000 when the eight keys Toronto Island
        // through Seattle all read 1; Gibraltar, San Diego and Dallas are not part of this test.
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install never matches.
        if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") == 1 &&
            PlayerPrefs.GetInt("playerOwns_RockyMountain") == 1 &&
            PlayerPrefs.GetInt("playerOwns_LaGuardia") == 1 &&
            PlayerPrefs.GetInt("playerOwns_Vancouver") == 1 &&
            PlayerPrefs.GetInt("playerOwns_Castlegar") == 1 &&
            PlayerPrefs.GetInt("playerOwns_LosAngeles") == 1 &&
            PlayerPrefs.GetInt("playerOwns_Boston") == 1 &&
            PlayerPrefs.GetInt("playerOwns_Seattle") == 1)
        {
            if (RestorePurchasesButton != null)
            {
                RestorePurchasesButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1000, 0);
            }
        }

        // Default off so users do not tap before IAP + prices exist (products must be Ready in Google Play Console).
        SetBuyButtonsInteractable(false);
        // The waiting text stays up until OnInitialized, a purchase result or
        // checkForUnlockedLevels hides it. If initialization fails, OnInitializeFailed shows it
        // again.
        ShowPleaseWait(true);

        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Returns at once when the store is ready. Otherwise it registers the eleven products as
    /// non-consumables and hands this object to UnityPurchasing.Initialize, whose outcome arrives
    /// later through OnInitialized or OnInitializeFailed. Until that happens the controller is
    /// still null, so the guard does not stop a second call made in between.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        AddNC(builder, toronto_island, iOS_toronto_island, android_toronto_island);
        AddNC(builder, rocky_mountain, iOS_rocky_mountain, android_rocky_mountain);
        AddNC(builder, laguardia, iOS_laguardia, android_laguardia);
        AddNC(builder, vancouver, iOS_vancouver, android_vancouver);
        AddNC(builder, castlegar, iOS_castlegar, android_castlegar);
        AddNC(builder, los_angeles, iOS_los_angeles, android_los_angeles);
        AddNC(builder, boston, iOS_boston, android_boston);
        AddNC(builder, seattle, iOS_seattle, android_seattle);
        AddNC(builder, gibraltar, iOS_gibraltar, android_gibraltar);
        AddNC(builder, san_diego, iOS_sandiego, android_sandiego);
        AddNC(builder, dallas, iOS_dallas, android_dallas);

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Runs once the store has product data. It keeps the controller and extensions, rebinds scene
    /// objects, applies the full unlock, shows the restore button and fills prices. It then copies
    /// receipts into PlayerPrefs and hides the buttons for owned levels before wiring clicks.
    /// Outside ChooseLevel, setSceneObjects and setIAPPricing return early, so mainly PlayerPrefs
    /// change there.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        // This runs before setSceneObjects, so it enables the button fields as bound so far.
        // Objects found by the rebind keep whatever interactable state they already had.
        SetBuyButtonsInteractable(true);
        print("OnInitialized calls ShowPleaseWait(false);");
        ShowPleaseWait(false);

        setSceneObjects();
        ApplyFullMobileUnlockState();
        PlatformizeRestoreButton();

        setIAPPricing();
        try
        {
            if (pleaseWaitText != null)
            {
                pleaseWaitText.SetActive(false);
            }
        }
        catch
        {
            // ignored
        }

        setSceneObjects();
        // The sync comes after the second rebind, so SetOwnedFromReceipt hides this scene's
        // buttons rather than earlier references.
        SyncOwnershipFromReceipts();
        checkForUnlockedLevels();
        // Hidden buttons still get handlers here, but they cannot be tapped while inactive.
        addListeners();
        checkForUnlockedLevels();
        setIAPPricing();
    }

    /// <summary>
    /// Needs a ready store. Only iPhone and macOS players call the App Store restore, which reports
    /// its overall result to OnRestore; restored products themselves arrive through
    /// ProcessPurchase, where ownership is recorded. On other platforms it only logs.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            m_AppleExtensions.RestoreTransactions(OnRestore);
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " +
                      Application.platform);
        }

        if (pleaseWaitText != null)
        {
            print("RestorePurchases() sets pleaseWaitText.SetActive(true);");
            pleaseWaitText.SetActive(true);
        }

        // Reads PlayerPrefs as they stand now; ownership from the restore itself lands later
        // through ProcessPurchase.
        checkForUnlockedLevels();
    }

    /// <summary>
    /// Only logs the overall restore outcome, built from the success flag and error text, and hides
    /// the waiting text.
    /// </summary>
    private void OnRestore(bool success, string error)
    {
        string message = "";
        if (success)
        {
            message = "Restore Successful";
        }
        else
        {
            message = "Restore Failed with error: " + error;
        }

        print("OnRestore() sets pleaseWaitText.SetActive(false);");
        pleaseWaitText.SetActive(false);
        Debug.Log(message);
    }

    /// <summary>
    /// Only ever hides buttons and never reactivates one, so a key set to 1 keeps its button hidden
    /// until the scene loads again. A key missing from PlayerPrefs reads 0 and leaves its button as
    /// it is. It always ends by hiding the waiting text, which makes it the common last step after
    /// a purchase or sync.
    /// </summary>
    public void checkForUnlockedLevels()
    {
        if (PlayerPrefs.GetInt("playerOwns_TorontoIsland") == 1)
            if (TorontoIsland_buy != null) TorontoIsland_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_RockyMountain") == 1)
            if (RockyMountain_buy != null) RockyMountain_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_LaGuardia") == 1)
            if (LaGuardia_buy != null) LaGuardia_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Vancouver") == 1)
            if (Vancouver_buy != null) Vancouver_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Castlegar") == 1)
            if (Castlegar_buy != null) Castlegar_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_LosAngeles") == 1)
            if (LosAngeles_buy != null) LosAngeles_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Boston") == 1)
            if (Boston_buy != null) Boston_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Seattle") == 1)
            if (Seattle_buy != null) Seattle_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Gibraltar") == 1)
            if (Gibraltar_buy != null) Gibraltar_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_SanDiego") == 1)
            if (SanDiego_buy != null) SanDiego_buy.SetActive(false);
        if (PlayerPrefs.GetInt("playerOwns_Dallas") == 1)
            if (Dallas_buy != null) Dallas_buy.SetActive(false);

        if (pleaseWaitText != null)
        {
            print("checkForUnlockedLevels sets pleaseWaitText.SetActive(false);");
            pleaseWaitText.SetActive(false);
        }
    }

    /// <summary>
    /// Ready means a controller exists and, on iPhone or macOS players, the Apple extensions as
    /// well. On any other platform, the Editor included, the controller alone decides.
    /// </summary>
    private bool IsInitialized()
    {
        if (m_StoreController == null)
            return false;

        if (Application.platform == RuntimePlatform.IPhonePlayer && m_AppleExtensions == null)
            return false;

        if (Application.platform == RuntimePlatform.OSXPlayer && m_AppleExtensions == null)
            return false;

        return true;
    }

    /// <summary>
    /// Records the sale name and a fixed price string in GameManager's static fields, then starts
    /// the purchase. sendPurchaseInfoToDatabase reads both back after ProcessPurchase, so they must
    /// be set before BuyProductID. Every Buy_ method below follows this pattern with its own
    /// general id, and the price string is fixed text, not the store's localized price.
    /// </summary>
    public void Buy_toronto_island()
    {
        GameManager.currentPurchase_name = "google_am3d1_torontoisland";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(toronto_island);
    }

    public void Buy_rocky_mountain()
    {
        GameManager.currentPurchase_name = "google_am3d1_rockymountain";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(rocky_mountain);
    }

    public void Buy_laguardia()
    {
        GameManager.currentPurchase_name = "google_am3d1_laguardia";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(laguardia);
    }

    public void Buy_vancouver()
    {
        GameManager.currentPurchase_name = "google_am3d1_vancouver";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(vancouver);
    }

    public void Buy_castlegar()
    {
        GameManager.currentPurchase_name = "google_am3d1_castlegar";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(castlegar);
    }

    public void Buy_boston()
    {
        GameManager.currentPurchase_name = "google_am3d1_boston";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(boston);
    }

    public void Buy_los_angeles()
    {
        GameManager.currentPurchase_name = "google_am3d1_losangeles";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(los_angeles);
    }

    public void Buy_seattle()
    {
        GameManager.currentPurchase_name = "google_am3d1_seattle";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(seattle);
    }

    public void Buy_gibraltar()
    {
        GameManager.currentPurchase_name = "google_am3d1_gibraltar";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(gibraltar);
    }

    /// <summary>
    /// Passes the general id "sandiego" held in san_diego.
    /// </summary>
    public void Buy_san_diego()
    {
        GameManager.currentPurchase_name = "google_am3d1_san_diego";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(san_diego);
    }

    public void Buy_dallas()
    {
        GameManager.currentPurchase_name = "google_am3d1_dallas";
        GameManager.currentPurchase_price = "USD$3.99";
        BuyProductID(dallas);
    }

    /// <summary>
    /// Shows the waiting text, then starts the purchase only when the store is ready and the
    /// product is known and available. Only the InitiatePurchase path leaves the text showing, and
    /// the store later hides it through ProcessPurchase or OnPurchaseFailed. Every other path, an
    /// exception included, hides it here.
    /// </summary>
    void BuyProductID(string productId)
    {
        try
        {
            if (pleaseWaitText != null)
            {
                print("BuyProductID sets pleaseWaitText.SetActive(true);");
                pleaseWaitText.SetActive(true);
            }
        }
        catch (Exception)
        {
            // ignored
        }


        try
        {
            if (IsInitialized())
            {
                // WithID takes the general id, not the store-specific one, and gives null for an
                // id not registered in InitializePurchasing.
                Product product = m_StoreController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log(
                        "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    if (pleaseWaitText != null)
                    {
                        print(
                            "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase sets pleaseWaitText.SetActive(false);");
                        pleaseWaitText.SetActive(false);
                    }
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
                if (pleaseWaitText != null)
                {
                    print("BuyProductID FAIL. Not initialized. sets pleaseWaitText.SetActive(false);");
                    pleaseWaitText.SetActive(false);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            if (pleaseWaitText != null)
            {
                print("BuyProductID: FAIL. Exception during purchase. sets pleaseWaitText.SetActive(false);");
                pleaseWaitText.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does nothing outside ChooseLevel. When the store is not ready, it starts WaitForIAPThenPrice
    /// and returns, and each such call starts another waiting coroutine. Once the store is ready,
    /// it fills every bound price label.
    /// </summary>
    public void setIAPPricing()
    {
        if (!IsChooseLevelScene())
            return;
        if (!IsInitialized())
        {
            StartCoroutine(WaitForIAPThenPrice());
            return;
        }

        TrySetPrice(TorontoIsland_buy_text, toronto_island);
        TrySetPrice(RockyMountain_buy_text, rocky_mountain);
        TrySetPrice(LaGuardia_buy_text, laguardia);
        TrySetPrice(Vancouver_buy_text, vancouver);
        TrySetPrice(Castlegar_buy_text, castlegar);
        TrySetPrice(LosAngeles_buy_text, los_angeles);
        TrySetPrice(Boston_buy_text, boston);
        TrySetPrice(Seattle_buy_text, seattle);
        TrySetPrice(Gibraltar_buy_text, gibraltar);
        TrySetPrice(SanDiego_buy_text, san_diego);
        TrySetPrice(Dallas_buy_text, dallas);
    }

    /// <summary>
    /// Polls once per frame for up to 10 seconds of real time, about 600 checks at 60 frames a
    /// second. unscaledDeltaTime keeps advancing when Time.timeScale is 0, where deltaTime would
    /// stay 0 and the loop would never time out. If the store becomes ready while ChooseLevel is
    /// still active, setIAPPricing now takes its pricing branch. On timeout the coroutine ends
    /// without pricing.
    /// </summary>
    private IEnumerator WaitForIAPThenPrice()
    {
        float t = 0f;
        // Unscaled time: works if timeScale 0 (main menu / ChooseLevel) while iOS StoreKit IAP finishes.
        while (!IsInitialized() && t < 10f)
        {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        if (IsChooseLevelScene() && IsInitialized())
            setIAPPricing();
    }

    /// <summary>
    /// Writes the store's localized price string only when the product is available and the string
    /// is non-empty. Otherwise the label keeps its scene text and a warning is logged. A missing
    /// label or a missing controller returns quietly.
    /// </summary>
    private void TrySetPrice(Text label, string generalProductId)
    {
        if (!label || m_StoreController == null) return;
        var prod = m_StoreController.products.WithID(generalProductId);
        if (prod != null && prod.availableToPurchase && prod.metadata != null)
        {
            var s = prod.metadata.localizedPriceString;
            if (!string.IsNullOrEmpty(s))
            {
                label.text = s;
                return;
            }
        }
        Debug.LogWarning(string.Format("[IAP] Price not available for '{0}' (prod null: {1}).", generalProductId, prod == null));
    }

    /// <summary>
    /// Unity IAP calls this for each transaction the store delivers, restored ones included. It
    /// matches the general id exactly and case-sensitively, sets that level's PlayerPrefs key to 1
    /// and hides its button. Returning Complete tells the store the transaction is finished, even
    /// for an unrecognized id, which is only logged. It then rechecks owned levels, starts the sale
    /// report and hides the waiting text.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Product p = args.purchasedProduct;
        Debug.Log("ProcessPurchase() called: " + p.definition.id);

        if (String.Equals(args.purchasedProduct.definition.id, toronto_island, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_TorontoIsland", 1);
            TorontoIsland_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, rocky_mountain, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_RockyMountain", 1);
            RockyMountain_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, laguardia, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_LaGuardia", 1);
            LaGuardia_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, vancouver, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Vancouver", 1);
            Vancouver_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, castlegar, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Castlegar", 1);
            Castlegar_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, boston, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Boston", 1);
            Boston_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, los_angeles, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_LosAngeles", 1);
            LosAngeles_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, seattle, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Seattle", 1);
            Seattle_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, gibraltar, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Gibraltar", 1);
            Gibraltar_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, san_diego, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_SanDiego", 1);
            SanDiego_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, dallas, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("playerOwns_Dallas", 1);
            Dallas_buy.SetActive(false);

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'",
                args.purchasedProduct.definition.id));
        }

        checkForUnlockedLevels();

        // The report sends GameManager's current sale name and price, which are whatever the last
        // Buy_ call set.
        StartCoroutine(sendPurchaseInfoToDatabase());

        if (pleaseWaitText != null)
        {
            pleaseWaitText.SetActive(false);
        }
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Posts the sale name and price as form fields to a remote endpoint, at most once per sale
    /// name per run. The response is never read. The request is disposed, and the name is recorded
    /// as sent once the request completes, whatever its result.
    /// </summary>
    IEnumerator sendPurchaseInfoToDatabase()
    {
        WWWForm form = new WWWForm();
        form.AddField("sale_name", GameManager.currentPurchase_name);
        form.AddField("sale_amount", GameManager.currentPurchase_price);
        if (!purchasesSubmittedToDatabase.Contains(GameManager.currentPurchase_name))
        {
            var addSaleRequest =
                UnityWebRequest.Post("https://sysazo.com/jalvibex/sales/addSale.php", form);
            yield return addSaleRequest.SendWebRequest();
            addSaleRequest.Dispose();
            purchasesSubmittedToDatabase.Add(GameManager.currentPurchase_name);
        }
    }

    /// <summary>
    /// Forwards with a null message, so both overloads share one handling path.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        OnInitializeFailed(error, null);
    }

    /// <summary>
    /// Leaves the buttons disabled and the waiting text up (ShowPleaseWait hides it under the full
    /// unlock), since no purchase can proceed. The store's details are appended only when it
    /// supplied a message. Nothing here retries; only another InitializePurchasing call would.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error, string message)
    {
        var errorMessage = string.Format("Purchasing failed to initialize. Reason: {0}.", error);
        SetBuyButtonsInteractable(false);
        print("OnInitialized calls ShowPleaseWait(true);");
        ShowPleaseWait(true);
        if (message != null)
        {
            errorMessage += " More details: " + message;
        }

        Debug.Log(errorMessage);
    }

    /// <summary>
    /// A duplicate or already-owned failure means the store already holds the entitlement. In that
    /// case ownership is copied from receipts, which also hides the matching buttons, instead of
    /// treating it as a plain failure. "AlreadyOwned" is matched against the enum value's name
    /// string, ignoring case. Every path hides the waiting text.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("Purchase failed - Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.id, failureReason));

        // e.g. Google Play denies a second purchase — IAP is still fine; restore entitlements from this install.
        if (failureReason == PurchaseFailureReason.DuplicateTransaction ||
            failureReason.ToString().Equals("AlreadyOwned", StringComparison.OrdinalIgnoreCase))
        {
            SyncOwnershipFromReceipts();
            if (pleaseWaitText != null)
            {
                pleaseWaitText.SetActive(false);
            }
            return;
        }

        if (pleaseWaitText != null)
        {
            print("OnPurchaseFailed sets pleaseWaitText.SetActive(false);");
            pleaseWaitText.SetActive(false);
        }
    }

    /// <summary>
    /// Same handling, driven by the message text. Any message containing "already own" in any case,
    /// which includes "already owned", triggers the receipt sync. A null message becomes empty, so
    /// IndexOf cannot throw.
    /// </summary>
    public void OnPurchaseFailed(Product product, UnityEngine.Purchasing.Extension.PurchaseFailureDescription failureDescription)
    {
        Debug.Log("Purchase failed - Product: '" + product.definition.id + "'," +
                  string.Format(" Purchase failure reason: {0},", failureDescription.reason) +
                  " Purchase failure details: " + failureDescription.message);
        string msg = failureDescription.message ?? "";
        if (msg.IndexOf("already own", StringComparison.OrdinalIgnoreCase) >= 0 ||
            msg.IndexOf("already owned", StringComparison.OrdinalIgnoreCase) >= 0)
        {
            SyncOwnershipFromReceipts();
            if (pleaseWaitText != null)
                pleaseWaitText.SetActive(false);
            return;
        }

        if (pleaseWaitText != null)
            pleaseWaitText.SetActive(false);
    }

    /// <summary>Runs <see cref="setIAPPricing"/> when the current scene is done loading (covers return to ChooseLevel with timeScale 0).</summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != "ChooseLevel")
            return;
        setSceneObjects();
        ApplyFullMobileUnlockState();
        addListeners();
        SyncOwnershipFromReceipts();
        checkForUnlockedLevels();
        SafeSetActive(pleaseWaitText, false);
        setIAPPricing();
    }

    /// <summary>Fewer lines than eleven AddProduct overloads; same config entries.</summary>
    private static void AddNC(ConfigurationBuilder b, string generalId, string iosId, string androidId)
    {
        // Keys each store-specific id by its store's name, so the general id resolves to the App
        // Store id on Apple and the Google Play id on Android.
        var ids = new IDs {
            { iosId, AppleAppStore.Name },
            { androidId, GooglePlay.Name }
        };
        b.AddProduct(generalId, ProductType.NonConsumable, ids);
    }

    /// <summary>
    /// Shows the restore button when one is bound.
    /// </summary>
    private void PlatformizeRestoreButton()
    {
        // Activates the button on every platform whenever it is bound, while RestorePurchases only
        // acts on iPhone and macOS.
        if (RestorePurchasesButton)
        {
            RestorePurchasesButton.SetActive(true);
        }
    }

    /// <summary>
    /// Does nothing unless both GameManager flags are true. It then unwires and hides every buy
    /// button, the restore button and the help button, and disables them. ShowPleaseWait(false) and
    /// checkForUnlockedLevels then also hide the waiting text.
    /// </summary>
    private void ApplyFullMobileUnlockState()
    {
        if (!GameManager.fullMobileVersion || !GameManager.allLevelsUnlocked)
            return;
        removeListeners();
        SafeSetActive(TorontoIsland_buy, false);
        SafeSetActive(RockyMountain_buy, false);
        SafeSetActive(LaGuardia_buy, false);
        SafeSetActive(Vancouver_buy, false);
        SafeSetActive(Castlegar_buy, false);
        SafeSetActive(LosAngeles_buy, false);
        SafeSetActive(Boston_buy, false);
        SafeSetActive(Seattle_buy, false);
        SafeSetActive(Gibraltar_buy, false);
        SafeSetActive(SanDiego_buy, false);
        SafeSetActive(Dallas_buy, false);
        SafeSetActive(RestorePurchasesButton, false);
        if (HelpButton)
            SafeSetActive(HelpButton, false);
        SetBuyButtonsInteractable(false);
        ShowPleaseWait(false);
        checkForUnlockedLevels();
    }

    /// <summary>
    /// False before initialization, for an unregistered id, or when the store holds no receipt for
    /// the product.
    /// </summary>
    private bool ProductHasReceipt(string generalId)
    {
        if (m_StoreController == null || m_StoreController.products == null) return false;
        var p = m_StoreController.products.WithID(generalId);
        return p != null && p.hasReceipt;
    }

    /// <summary>
    /// Only grants ownership. With a receipt it sets the key to 1 and hides the button. Without one
    /// it leaves an existing 1 untouched, so ownership is never revoked here.
    /// </summary>
    private void SetOwnedFromReceipt(string prefsKey, GameObject buyGO, string generalId)
    {
        if (ProductHasReceipt(generalId))
        {
            PlayerPrefs.SetInt(prefsKey, 1);
            if (buyGO != null) buyGO.SetActive(false);
        }
    }

    /// <summary>syncs ownership from receipts for add-ons. Not used for "restore" on android (that's an iOS reinstall-only feature)</summary>
    private void SyncOwnershipFromReceipts()
    {
        // Before the store is ready nothing is touched, since receipts come only from a live
        // controller.
        if (!IsInitialized())
        {
            return;
        }
        SetOwnedFromReceipt("playerOwns_TorontoIsland", TorontoIsland_buy, toronto_island);
        SetOwnedFromReceipt("playerOwns_RockyMountain", RockyMountain_buy, rocky_mountain);
        SetOwnedFromReceipt("playerOwns_LaGuardia", LaGuardia_buy, laguardia);
        SetOwnedFromReceipt("playerOwns_Vancouver", Vancouver_buy, vancouver);
        SetOwnedFromReceipt("playerOwns_Castlegar", Castlegar_buy, castlegar);
        SetOwnedFromReceipt("playerOwns_LosAngeles", LosAngeles_buy, los_angeles);
        SetOwnedFromReceipt("playerOwns_Boston", Boston_buy, boston);
        SetOwnedFromReceipt("playerOwns_Seattle", Seattle_buy, seattle);
        SetOwnedFromReceipt("playerOwns_Gibraltar", Gibraltar_buy, gibraltar);
        SetOwnedFromReceipt("playerOwns_SanDiego", SanDiego_buy, san_diego);
        SetOwnedFromReceipt("playerOwns_Dallas", Dallas_buy, dallas);

        // Writes the flags to disk now instead of leaving them until Unity saves PlayerPrefs on
        // quit.
        PlayerPrefs.Save();
        checkForUnlockedLevels();
    }
}

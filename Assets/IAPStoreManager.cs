/*
 * Keeps one in-app purchase manager alive across scenes. It registers eleven non-consumable
 * airport products with Unity IAP, sells them through per-airport buy buttons and records
 * ownership in PlayerPrefs. Start migrates legacy keys, disables the buttons, begins store
 * initialization and wires the buttons. OnInitialized then keeps the controller, fills in
 * localized prices, syncs ownership from receipts and refreshes the UI. Ownership flows one way:
 * ProcessPurchase or the receipt sync writes both spellings of an airport's key, and
 * UpdateOwnedUIFromPrefs hides the buy button of each owned airport. After every scene load the
 * buttons are rebound and sale badges are hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

#pragma warning disable

/// <summary>
/// Implementing IDetailedStoreListener lets Unity IAP call back into OnInitialized,
/// OnInitializeFailed, ProcessPurchase and OnPurchaseFailed on this object.
/// </summary>
public class IAPStoreManager : MonoBehaviour, IDetailedStoreListener
{
    // ---------------------------------------------------------------
    // Singleton that survives scene changes
    // ---------------------------------------------------------------
    static IAPStoreManager instance;
    /// <summary>
    /// Set only in Awake by the first copy, because later copies destroy themselves, so it keeps
    /// pointing at that first manager.
    /// </summary>
    public static IAPStoreManager Instance => instance;

    // ---------------------------------------------------------------
    // Global UI (cached from your prefab / scene)
    // ---------------------------------------------------------------
    [Header("Global UI")]
    [SerializeField] private GameObject pleaseWait;              // optional spinner
    [SerializeField] private GameObject restorePurchasesButton;  // optional restore button
    /// <summary>
    /// Used only in OnSceneLoaded, and only while pleaseWait is still null, to look the spinner up
    /// by name in the newly loaded scene.
    /// </summary>
    [SerializeField] private string pleaseWaitName = "pleaseWait";

    // ---------------------------------------------------------------
    // IAP handles
    // ---------------------------------------------------------------
    IStoreController store;
    /// <summary>
    /// Obtained in OnInitialized; RestorePurchases goes only through this handle, and when it is
    /// null the restore request is skipped.
    /// </summary>
    IAppleExtensions apple;

    /// <summary>
    /// Holds the running rebind coroutine so that a new scene load stops the previous one before
    /// starting another.
    /// </summary>
    Coroutine _rewireRoutine;

    // ---------------------------------------------------------------
    // PERSISTENT per-airport UI bindings (adjust in Inspector)
    // ---------------------------------------------------------------
    [Header("Per-Airport UI")]
    [SerializeField] List<AirportEntry> airports = new List<AirportEntry>();

    // =======================
    // Product IDs (General)
    // =======================
    const string toronto_island = "toronto_island";
    /// <summary>
    /// General product IDs. Buy, the price lookup, the receipt sync and the ProcessPurchase switch
    /// all compare them against AirportEntry.generalProductId. San Diego's value is "sandiego", so
    /// entries must use that spelling.
    /// </summary>
    const string rocky_mountain = "rocky_mountain";
    const string laguardia      = "laguardia";
    const string vancouver      = "vancouver";
    const string castlegar      = "castlegar";
    const string los_angeles    = "los_angeles";
    const string boston         = "boston";
    const string seattle        = "seattle";
    const string gibraltar      = "gibraltar";
    const string san_diego      = "sandiego";
    const string dallas         = "dallas";

    // ===========
    // macOS / iOS
    // ===========
    const string mac_toronto_island = "com.evsarex.ios_airportmadness3d_toronto_island_b";
    /// <summary>
    /// Apple store IDs, paired with the general IDs in InitializePurchasing.
    /// </summary>
    const string mac_rocky_mountain = "com.evsarex.ios_airportmadness3d_rocky_mountain_b";
    const string mac_laguardia      = "com.evsarex.ios_airportmadness3d_laguardia_b";
    const string mac_vancouver      = "com.evsarex.ios_airportmadness3d_vancouver_b";
    const string mac_castlegar      = "com.evsarex.ios_airportmadness3d_castlegar_b";
    const string mac_los_angeles    = "com.evsarex.ios_airportmadness3d_los_angeles_b";
    const string mac_boston         = "com.evsarex.ios_airportmadness3d_boston_b";
    const string mac_seattle        = "com.evsarex.ios_airportmadness3d_seattle_b";
    const string mac_gibraltar      = "com.evsarex.ios_airportmadness3d_gibraltar_b";
    const string mac_sandiego       = "com.evsarex.ios_airportmadness3d_sandiego_b";
    const string mac_dallas         = "com.evsarex.ios_airportmadness3d_dallas_b";

    // ==========
    // Android
    // ==========
    const string android_toronto_island = "com.evsarex.android_airportmadness3d_toronto_island";
    /// <summary>
    /// Google Play IDs, paired with the general IDs in InitializePurchasing.
    /// </summary>
    const string android_rocky_mountain = "com.evsarex.android_airportmadness3d_rocky_mountain";
    const string android_laguardia      = "com.evsarex.android_airportmadness3d_laguardia";
    const string android_vancouver      = "com.evsarex.android_airportmadness3d_vancouver";
    const string android_castlegar      = "com.evsarex.android_airportmadness3d_castlegar";
    const string android_los_angeles    = "com.evsarex.android_airportmadness3d_los_angeles";
    const string android_boston         = "com.evsarex.android_airportmadness3d_boston";
    const string android_seattle        = "com.evsarex.android_airportmadness3d_seattle";
    const string android_gibraltar      = "com.evsarex.android_airportmadness3d_gibraltar";
    const string android_sandiego       = "com.evsarex.android_airportmadness3d_san_diego";
    const string android_dallas         = "com.evsarex.android_airportmadness3d_dallas";

    // ---------------------------------------------------------------
    // Global PlayerPrefs keys (BOTH spellings for compatibility)
    // ---------------------------------------------------------------
    static readonly (string lower, string upper)[] OwnKeys =
    {
        ("playerOwns_TorontoIsland",   "PlayerOwns_TorontoIsland"),
        ("playerOwns_RockyMountain",   "PlayerOwns_RockyMountain"),
        ("playerOwns_LaGuardia",       "PlayerOwns_LaGuardia"),
        ("playerOwns_Vancouver",       "PlayerOwns_Vancouver"),
        ("playerOwns_Castlegar",       "PlayerOwns_Castlegar"),
        ("playerOwns_LosAngeles",      "PlayerOwns_LosAngeles"),
        ("playerOwns_Boston",          "PlayerOwns_Boston"),
        ("playerOwns_Seattle",         "PlayerOwns_Seattle"),
        ("playerOwns_Gibraltar",       "PlayerOwns_Gibraltar"),
        ("playerOwns_SanDiego",        "PlayerOwns_SanDiego"),
        ("playerOwns_Dallas",          "PlayerOwns_Dallas"),
    };

    // ---------------------------------------------------------------
    // One-time migration (gentle) from MixedCase → lowercase prefs keys
    // ---------------------------------------------------------------
    static void MigrateOwnershipKeysToLower()
    {
        // Tracks whether any key changed, so PlayerPrefs.Save runs once at most and only after a
        // real write.
        bool wrote = false;

        foreach (var pair in OwnKeys)
        {
            var lower = pair.lower;
            var upper = pair.upper;

            // int.MinValue stands for a missing key, so a stored 0 can be told apart from no key
            // at all.
            int vLower = PlayerPrefs.GetInt(lower, int.MinValue);
            int vUpper = PlayerPrefs.GetInt(upper, int.MinValue);

            // Pairs where neither spelling exists are skipped, so a fresh install gets no keys
            // written.
            if (vLower != int.MinValue || vUpper != int.MinValue)
            {
                // Either key at 1 gives 1, and any other stored mix gives 0. Example: lower
                // missing, upper 1, so 1 is written to the lower key. Lower 2, upper missing,
                // gives 0. Only the lower key is written; the upper key is left as stored.
                int unified =
                    (vLower == 1 || vUpper == 1) ? 1 :
                    (vLower == 0 || vUpper == 0) ? 0 : 0;

                // idempotent write only if needed
                if (PlayerPrefs.GetInt(lower, -1) != unified)
                {
                    PlayerPrefs.SetInt(lower, unified);
                    wrote = true;
                }
            }
        }

        if (wrote) PlayerPrefs.Save();
    }

    // ---------------------------------------------------------------
    // Unity lifecycle
    // ---------------------------------------------------------------
    void Awake()
    {
        // Runs before the duplicate check, but a duplicate is destroyed right after, so only the
        // surviving instance persists.
        DontDestroyOnLoad(gameObject);

        // A second manager brought in by a later scene removes itself, so IAP state and the
        // sceneLoaded subscription stay with the first one.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDestroy()
    {
        // Only the live instance subscribed, so only it unsubscribes.
        if (instance == this)
            SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void Start()
    {
        // migrate any legacy keys to lowercase
        MigrateOwnershipKeysToLower();

        // Initial UI state
        SetBuyButtonsInteractable(false);
        // Buttons stay disabled and the spinner stays up until OnInitialized reverses both,
        // because initialization finishes asynchronously.
        ShowPleaseWait(true);

        // Init IAP
        InitializePurchasing();

        // Wire buttons & show properly
        WireButtons();
        // Applies stored ownership at once, so owned airports are hidden before the store answers.
        UpdateOwnedUIFromPrefs();
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (pleaseWait == null)
        {
            // GameObject.Find returns only active objects, so an inactive spinner is not found
            // here.
            var go = GameObject.Find(pleaseWaitName);
            if (go) pleaseWait = go;
        }

        // Clears any spinner left on by a purchase or restore still pending when the scene
        // changed.
        ShowPleaseWait(false);
        HideAllSaleBadgesGlobally();
        UpdateOwnedUIFromPrefs();

        // Optional: Re-sync (no-op if no new transactions)
        if (store != null) SyncOwnedFromReceipts();

        // Re-bind to the new scene's buttons
        if (_rewireRoutine != null) StopCoroutine(_rewireRoutine);
        // Rebinding waits for the new scene's buttons instead of wiring immediately.
        _rewireRoutine = StartCoroutine(RebindAfterSceneLoad());
    }

    IEnumerator RebindAfterSceneLoad()
    {
        // Unscaled time keeps the wait from stalling when Time.timeScale is 0. It checks once per
        // frame for up to 2 seconds, then wires whatever is present even if the wait timed out.
        float timeout = Time.unscaledTime + 2f;
        while (!HasUsableButtons() && Time.unscaledTime < timeout)
            yield return null;

        WireButtons();

        // Buttons are enabled here only if the store is ready; otherwise OnInitialized enables
        // them later.
        if (store != null) SetBuyButtonsInteractable(true);

        UpdateOwnedUIFromPrefs();
    }

    /// <summary>
    /// True only when the list is non-empty and every entry has a button, so one missing button
    /// keeps the coroutine waiting until its timeout.
    /// </summary>
    bool HasUsableButtons()
    {
        if (airports == null || airports.Count == 0) return false;
        for (int i = 0; i < airports.Count; i++)
        {
            var e = airports[i];
            if (e == null || e.buyButton == null) return false;
        }
        return true;
    }

    /// <summary>
    /// OnEnable runs before Start, so buttons can be wired before the store exists; Buy covers that
    /// case by checking store.
    /// </summary>
    void OnEnable() => WireButtons();
    void OnDisable() => UnwireButtons();

    [System.Serializable]
    public class AirportEntry
    {
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public string label;               // readable label (e.g., "TorontoIsland")
        /// <summary>
        /// Both keys are read by UpdateOwnedUIFromPrefs and written by WriteOwned; an empty key is
        /// skipped in both.
        /// </summary>
        public string prefsKeyLower;       // e.g., playerOwns_TorontoIsland
        public string prefsKeyUpper;       // e.g., PlayerOwns_TorontoIsland
        /// <summary>
        /// Must equal one of the general IDs for buying, pricing and receipt sync to reach this
        /// entry.
        /// </summary>
        public string generalProductId;    // e.g., toronto_island

        public Button buyButton;
        public Text priceText;
        /// <summary>
        /// Hidden on every UI refresh, whatever the ownership state.
        /// </summary>
        public GameObject saleBadge;       // must be hidden globally/safely
    }

    void WireButtons()
    {
        foreach (var r in airports)
        {
            if (r?.buyButton == null) continue;

            // RemoveAllListeners clears only runtime listeners, not ones set in the Inspector, and
            // it stops repeated calls (OnEnable, Start, every scene load) from stacking duplicate
            // Buy handlers.
            r.buyButton.onClick.RemoveAllListeners();
            // Copied into a local so that each lambda captures its own entry's ID.
            var pid = r.generalProductId;
            r.buyButton.onClick.AddListener(() => Buy(pid));
        }

        if (restorePurchasesButton != null)
        {
            var b = restorePurchasesButton.GetComponent<Button>();
            // Removing before adding leaves exactly one RestorePurchases listener however often
            // this runs.
            b?.onClick.RemoveListener(RestorePurchases);
            b?.onClick.AddListener(RestorePurchases);
        }
    }

    void UnwireButtons()
    {
        foreach (var r in airports)
        {
            r?.buyButton?.onClick.RemoveAllListeners();
        }
        if (restorePurchasesButton != null)
        {
            var b = restorePurchasesButton.GetComponent<Button>();
            // Clears every runtime listener on the restore button, not only RestorePurchases.
            b?.onClick.RemoveAllListeners();
        }
    }

    // ---------------------------------------------------------------
    // IAP Setup
    // ---------------------------------------------------------------
    void InitializePurchasing()
    {
        // Stops repeated calls from starting a second initialization once a controller exists.
        if (store != null) return;

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        AddProduct(builder, toronto_island, mac_toronto_island, android_toronto_island);
        AddProduct(builder, rocky_mountain, mac_rocky_mountain, android_rocky_mountain);
        AddProduct(builder, laguardia,      mac_laguardia,      android_laguardia);
        AddProduct(builder, vancouver,      mac_vancouver,      android_vancouver);
        AddProduct(builder, castlegar,      mac_castlegar,      android_castlegar);
        AddProduct(builder, los_angeles,    mac_los_angeles,    android_los_angeles);
        AddProduct(builder, boston,         mac_boston,         android_boston);
        AddProduct(builder, seattle,        mac_seattle,        android_seattle);
        AddProduct(builder, gibraltar,      mac_gibraltar,      android_gibraltar);
        AddProduct(builder, san_diego,      mac_sandiego,       android_sandiego);
        AddProduct(builder, dallas,         mac_dallas,         android_dallas);

        // Asynchronous; the result arrives through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    static void AddProduct(ConfigurationBuilder b,
                           string generalId, string iosMacId, string androidId)
    {
        // Each product is registered under its general ID, with one ID per store, so the rest of
        // the class only ever uses general IDs.
        b.AddProduct(generalId, ProductType.NonConsumable, new IDs
        {
            { iosMacId,   "AppleAppStore" },
            { androidId,  "GooglePlay"    }
        });
    }

    // ---------------------------------------------------------------
    // Button entry points (wire via Inspector on your header/title buttons)
    // ---------------------------------------------------------------
    public void Buy_toronto_island() => Buy(toronto_island);
    /// <summary>
    /// Public, parameterless wrappers that Inspector OnClick events can call; each forwards its
    /// general ID to Buy.
    /// </summary>
    public void Buy_rocky_mountain() => Buy(rocky_mountain);
    public void Buy_laguardia()      => Buy(laguardia);
    public void Buy_vancouver()      => Buy(vancouver);
    public void Buy_castlegar()      => Buy(castlegar);
    public void Buy_boston()         => Buy(boston);
    public void Buy_los_angeles()    => Buy(los_angeles);
    public void Buy_seattle()        => Buy(seattle);
    public void Buy_gibraltar()      => Buy(gibraltar);
    public void Buy_san_diego()      => Buy(san_diego);
    public void Buy_dallas()         => Buy(dallas);

    void Buy(string generalProductId)
    {
        // The spinner goes up first and is taken down on each failure path. On success it stays up
        // until ProcessPurchase or OnPurchaseFailed.
        ShowPleaseWait(true);
        if (store == null) { Debug.Log("Buy FAIL: Store not initialized."); ShowPleaseWait(false); return; }

        // Looks the product up by general ID; the purchase starts only when the store lists it as
        // available.
        var product = store.products.WithID(generalProductId);
        if (product != null && product.availableToPurchase)
        {
            Debug.Log("Purchasing asynchronously: " + product.definition.id);
            store.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("Buy FAIL: Product not found or not available.");
            ShowPleaseWait(false);
        }
    }

    // ---------------------------------------------------------------
    // Restore
    // ---------------------------------------------------------------
    public void RestorePurchases()
    {
        // Unlike Buy, this early exit never shows the spinner.
        if (store == null) { Debug.Log("Restore FAIL: Not initialized."); return; }

        // The callback syncs receipts and refreshes the UI whether or not the restore succeeded.
        apple?.RestoreTransactions((bool success, string error) =>
        {
            Debug.Log(success ? "Restore successful" : "Restore failed: " + error);
            SyncOwnedFromReceipts();
            UpdateOwnedUIFromPrefs();
            ShowPleaseWait(false);
        });

        // Shown after the restore request is made; the callback hides it again.
        ShowPleaseWait(true);
    }

    // ---------------------------------------------------------------
    // UI helpers
    // ---------------------------------------------------------------
    void ShowPleaseWait(bool on) { if (pleaseWait != null) pleaseWait.SetActive(on); }

    void SetBuyButtonsInteractable(bool on)
    {
        foreach (var r in airports)
            if (r?.buyButton != null) r.buyButton.interactable = on;
    }

    // Hide purchased airports, show others; keep UI consistent after scene changes
    void UpdateOwnedUIFromPrefs()
    {
        foreach (var r in airports)
        {
            if (r?.buyButton == null) continue;

            // Either spelling counts, so keys written by the migration or by WriteOwned are both
            // honored.
            bool owned = ReadOwned(r.prefsKeyLower) || ReadOwned(r.prefsKeyUpper);
            // Owned airports have their button deactivated, and unowned ones have it reactivated,
            // so the UI follows the stored state in both directions.
            r.buyButton.gameObject.SetActive(!owned);

            if (r.saleBadge != null)
                r.saleBadge.SetActive(false);
        }
    }

    static bool ReadOwned(string key)
    {
        // A null or empty key reads as not owned, and only a stored value of exactly 1 counts.
        return !string.IsNullOrEmpty(key) && PlayerPrefs.GetInt(key, 0) == 1;
    }

    static void WriteOwned(string lower, string upper)
    {
        if (!string.IsNullOrEmpty(lower)) PlayerPrefs.SetInt(lower, 1);
        if (!string.IsNullOrEmpty(upper)) PlayerPrefs.SetInt(upper, 1);
        // Saves right away, so a granted purchase is persisted even if the app quits soon after.
        PlayerPrefs.Save();
    }

    // ---------------------------------------------------------------
    // IStoreListener
    // ---------------------------------------------------------------
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("IAP OnInitialized: PASS");
        store = controller;
        // Kept for RestorePurchases, the only place the Apple extension is used.
        apple = extensions.GetExtension<IAppleExtensions>();

        SetBuyButtonsInteractable(true);
        ShowPleaseWait(false);
        // Prices are filled in before the receipt sync and UI refresh, so price labels are set
        // even on buttons that the refresh then hides.
        UpdateLocalizedPrices();
        SyncOwnedFromReceipts();
        UpdateOwnedUIFromPrefs();
    }

    /// <summary>
    /// Only logs; the buttons stay disabled and the spinner is left as Start set it.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
        => Debug.LogError($"IAP init failed: {error}");

    public void OnInitializeFailed(InitializationFailureReason error, string message)
        => Debug.LogError($"IAP init failed: {error} - {message}");

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Unity IAP reports the general ID here, not the store-specific one.
        string gid = e.purchasedProduct.definition.id;

        // An ID that matches no case writes nothing but still completes below.
        switch (gid)
        {
            // Keys are spelled out here instead of read from airports, so ownership is recorded
            // even when no entry exists for that airport.
            case toronto_island:  WriteOwned("playerOwns_TorontoIsland",  "PlayerOwns_TorontoIsland");  break;
            case rocky_mountain:  WriteOwned("playerOwns_RockyMountain",  "PlayerOwns_RockyMountain");  break;
            case laguardia:       WriteOwned("playerOwns_LaGuardia",      "PlayerOwns_LaGuardia");      break;
            case vancouver:       WriteOwned("playerOwns_Vancouver",      "PlayerOwns_Vancouver");      break;
            case castlegar:       WriteOwned("playerOwns_Castlegar",      "PlayerOwns_Castlegar");      break;
            case los_angeles:     WriteOwned("playerOwns_LosAngeles",     "PlayerOwns_LosAngeles");     break;
            case boston:          WriteOwned("playerOwns_Boston",         "PlayerOwns_Boston");         break;
            case seattle:         WriteOwned("playerOwns_Seattle",        "PlayerOwns_Seattle");        break;
            case gibraltar:       WriteOwned("playerOwns_Gibraltar",      "PlayerOwns_Gibraltar");      break;
            case san_diego:       WriteOwned("playerOwns_SanDiego",       "PlayerOwns_SanDiego");       break;
            case dallas:          WriteOwned("playerOwns_Dallas",         "PlayerOwns_Dallas");         break;
        }

        UpdateOwnedUIFromPrefs();
        ShowPleaseWait(false);
        // Complete tells Unity IAP the purchase is fully processed, so it is not kept pending.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // The older overload forwards to the detailed one, using the reason's name as the message.
        OnPurchaseFailed(product, new PurchaseFailureDescription(
            product.definition.id, failureReason, failureReason.ToString()));
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription)
    {
        Debug.LogWarning($"Purchase failed: {failureDescription.productId} - " +
                         $"{failureDescription.reason} - {failureDescription.message}");
        // Ends the wait that Buy started; ownership and the UI are left unchanged.
        ShowPleaseWait(false);
    }

    // ---------------------------------------------------------------
    // Localized Prices
    // ---------------------------------------------------------------
    void UpdateLocalizedPrices()
    {
        if (store == null) return;

        // Maps each general ID to its localized price string. If an ID appeared twice, the later
        // product would overwrite the earlier.
        var byId = new System.Collections.Generic.Dictionary<string,string>();
        foreach (var p in store.products.all)
        {
            if (p == null || p.metadata == null) continue;
            byId[p.definition.id] = p.metadata.localizedPriceString;
        }

        foreach (var r in airports)
        {
            if (r?.priceText == null) continue;

            // Entries whose ID has no price keep their existing text.
            if (byId.TryGetValue(r.generalProductId, out var price))
                r.priceText.text = price;
        }
    }

    // ---------------------------------------------------------------
    // Receipt-based ownership sync (sets BOTH prefs versions)
    // ---------------------------------------------------------------
    void SyncOwnedFromReceipts()
    {
        if (store == null) return;

        foreach (var p in store.products.all)
        {
            if (p == null) continue;
            // A product counts as owned when it has a receipt or a non-empty transaction ID.
            if (!p.hasReceipt && string.IsNullOrEmpty(p.transactionID)) continue;

            // Each entry with a matching ID gets both keys written, and each WriteOwned saves, so
            // several owned products mean several saves. Products with no entry write nothing.
            foreach (var r in airports)
            {
                if (r == null) continue;
                if (r.generalProductId == p.definition.id)
                    WriteOwned(r.prefsKeyLower, r.prefsKeyUpper);
            }
        }
    }

    // ---------------------------------------------------------------
    // UI Guard
    // ---------------------------------------------------------------
    void HideAllSaleBadgesGlobally()
    {
        // Including inactive objects, every Transform in loaded scenes named "sale" in any letter
        // case is deactivated, not only the badges held in airports.
        var allT = FindObjectsOfType<Transform>(true);
        foreach (var t in allT)
            if (t != null && string.Equals(t.name, "sale", StringComparison.OrdinalIgnoreCase))
                t.gameObject.SetActive(false);
    }
}

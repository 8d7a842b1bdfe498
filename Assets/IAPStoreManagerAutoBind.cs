// IAPStoreManagerAutoBind.cs
// One-shot installer that (1) finds the owner Buy buttons in the current scene,
// (2) populates IAPStoreManager.airports at runtime, and (3) grabs PleaseWait.

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

/// <summary>
/// Runs ahead of default-order scripts so the manager's airports list is rebuilt before its Start
/// or rebind coroutine reads it.
/// </summary>
[DefaultExecutionOrder(-1000)]
public class IAPStoreManagerAutoBind : MonoBehaviour
{
    [System.Serializable]
    public class Def
    {
        public string label;           // Readable label (e.g., "TorontoIsland")
        public string prefsLower;      // e.g., playerOwns_TorontoIsland
        public string prefsUpper;      // e.g., PlayerOwns_TorontoIsland
        public string generalId;       // e.g., toronto_island
        public string buyObjectName;   // e.g., TorontoIsland_buy (GameObject name containing a Button)
    }

    public IAPStoreManager manager;                 // assign or let it auto-find in scene
    [Header("Auto-assign")]
    public bool autoAssignPleaseWait = true;        // find object literally named "pleaseWait"
    public string pleaseWaitName = "pleaseWait";
    public string saleChildName = "sale";           // prefab child to hide by default

    // Definition list — adjust prefsUpper names to match your project exactly
    public List<Def> defs = new List<Def>
    {
        new Def { label = "TorontoIsland", prefsLower = "playerOwns_TorontoIsland",  prefsUpper = "PlayerOwns_TorontoIsland",  generalId = "toronto_island", buyObjectName = "TorontoIsland_buy" },
        new Def { label = "RockyMountain", prefsLower = "playerOwns_RockyMountain",  prefsUpper = "PlayerOwns_RockyMountain",  generalId = "rocky_mountain", buyObjectName = "RockyMountain_buy" },
        new Def { label = "LaGuardia",     prefsLower = "playerOwns_LaGuardia",      prefsUpper = "PlayerOwns_LaGuardia",      generalId = "laguardia",      buyObjectName = "LaGuardia_buy" },
        new Def { label = "Vancouver",     prefsLower = "playerOwns_Vancouver",      prefsUpper = "PlayerOwns_Vancouver",      generalId = "vancouver",      buyObjectName = "Vancouver_buy" },
        new Def { label = "Castlegar",     prefsLower = "playerOwns_Castlegar",      prefsUpper = "PlayerOwns_Castlegar",      generalId = "castlegar",      buyObjectName = "Castlegar_buy" },
        new Def { label = "LosAngeles",    prefsLower = "playerOwns_LosAngeles",     prefsUpper = "PlayerOwns_LosAngeles",     generalId = "los_angeles",    buyObjectName = "LosAngeles_buy" },
        new Def { label = "Boston",        prefsLower = "playerOwns_Boston",         prefsUpper = "PlayerOwns_Boston",         generalId = "boston",         buyObjectName = "Boston_buy" },
        new Def { label = "Seattle",       prefsLower = "playerOwns_Seattle",        prefsUpper = "PlayerOwns_Seattle",        generalId = "seattle",        buyObjectName = "Seattle_buy" },
        new Def { label = "Gibraltar",     prefsLower = "playerOwns_Gibraltar",      prefsUpper = "PlayerOwns_Gibraltar",      generalId = "gibraltar",      buyObjectName = "Gibraltar_buy" },
        new Def { label = "SanDiego",      prefsLower = "playerOwns_SanDiego",       prefsUpper = "PlayerOwns_SanDiego",       generalId = "sandiego",       buyObjectName = "SanDiego_buy" },
        new Def { label = "Dallas",        prefsLower = "playerOwns_Dallas",         prefsUpper = "PlayerOwns_Dallas",         generalId = "dallas",         buyObjectName = "Dallas_buy" }, // if your Dallas button has a different object name, set it here
    };

    // Reflection handles for the manager's private fields and its AirportEntry type
    FieldInfo fiAirports;
    FieldInfo fiPleaseWait;
    System.Type entryType;
    FieldInfo fLabel, fPrefsLower, fPrefsUpper, fGeneralId, fBuyButton, fPriceText, fSaleBadge;

    /// <summary>
    /// Needs reflection because airports and pleaseWait are private on the manager.
    /// </summary>
    void Awake()
    {
        if (!manager) manager = FindObjectOfType<IAPStoreManager>();
        CacheReflection();

        if (!manager)
        {
            Debug.LogError("IAPStoreManagerAutoBind: No IAPStoreManager in scene.");
            return;
        }

        // Assign PleaseWait if present
        if (autoAssignPleaseWait && fiPleaseWait != null)
        {
            var go = GameObject.Find(pleaseWaitName);
            if (go != null) fiPleaseWait.SetValue(manager, go);
        }

        // Get airports list
        var listObj = fiAirports.GetValue(manager) as System.Collections.IList;
        if (listObj == null)
        {
            Debug.LogError("IAPStoreManagerAutoBind: Unable to access manager.airports.");
            return;
        }
        // Rebuilt on each run, so entries pointing at a previous scene's destroyed buttons are
        // dropped.
        listObj.Clear();

        // A def whose button is not found is skipped, so the list can be shorter than defs. The
        // generalId values must equal the manager's product ids; San Diego uses "sandiego".
        foreach (var d in defs)
        {
            // 1) Find the Buy button: try object by exact name, else any button whose object is named buyObjectName
            GameObject buyObj = GameObject.Find(d.buyObjectName);
            Button buyBtn = null;

            if (buyObj != null)
            {
                buyBtn = buyObj.GetComponent<Button>();
                if (buyBtn == null) buyBtn = buyObj.GetComponentInChildren<Button>(true);
            }
            if (buyBtn == null)
            {
                // fallback scan
                foreach (var b in FindObjectsOfType<Button>(true))
                {
                    if (b && string.Equals(b.gameObject.name, d.buyObjectName, System.StringComparison.OrdinalIgnoreCase))
                    { buyBtn = b; buyObj = b.gameObject; break; }
                }
            }

            if (buyBtn == null)
            {
                Debug.LogWarning($"AutoBind: No Button for '{d.buyObjectName}' — skipping {d.label}.");
                continue;
            }

            // 2) Locate the 'sale' child under the Buy button and hide it by default
            GameObject saleObj = null;
            // The search includes the button object itself; the first match is hidden at once.
            foreach (var t in buyBtn.gameObject.GetComponentsInChildren<Transform>(true))
            {
                if (t != null && string.Equals(t.name, saleChildName, System.StringComparison.OrdinalIgnoreCase))
                { saleObj = t.gameObject; saleObj.SetActive(false); break; }
            }

            // 3) Locate the price Text (any child of the button)
            var priceTxt = buyBtn.GetComponentInChildren<Text>(true);

            // 4) Create AirportEntry instance and populate fields
            var entry = System.Activator.CreateInstance(entryType);
            fLabel?.SetValue(entry, d.label);
            fPrefsLower?.SetValue(entry, d.prefsLower);
            fPrefsUpper?.SetValue(entry, d.prefsUpper);
            fGeneralId?.SetValue(entry, d.generalId);
            fBuyButton?.SetValue(entry, buyBtn);
            fPriceText?.SetValue(entry, priceTxt);
            fSaleBadge?.SetValue(entry, saleObj);

            listObj.Add(entry);
        }

        // NOTE: We DO NOT call WireButtons() here because IAPStoreManager might not be active in this scene yet.
        // Rebinding happens automatically in:
        //   • IAPStoreManager.Start()
        //   • IAPStoreManager.OnEnable()
        //   • IAPStoreManager.OnSceneLoaded(...) via its RebindAfterSceneLoad() coroutine
        // which reads the 'airports' we just populated right here.
    }

    void CacheReflection()
    {
        var t = typeof(IAPStoreManager);
        fiAirports   = t.GetField("airports",   BindingFlags.NonPublic | BindingFlags.Instance);
        fiPleaseWait = t.GetField("pleaseWait", BindingFlags.NonPublic | BindingFlags.Instance);

        entryType = t.GetNestedType("AirportEntry", BindingFlags.Public | BindingFlags.Static);
        if (entryType == null)
        {
            Debug.LogError("IAPStoreManagerAutoBind: Could not locate AirportEntry type.");
            return;
        }

        // GetField without flags finds only public instance fields. A renamed AirportEntry field
        // yields null here and its value is then silently never set.
        fLabel      = entryType.GetField("label");
        fPrefsLower = entryType.GetField("prefsKeyLower");
        fPrefsUpper = entryType.GetField("prefsKeyUpper");
        fGeneralId  = entryType.GetField("generalProductId");
        fBuyButton  = entryType.GetField("buyButton");
        fPriceText  = entryType.GetField("priceText");
        fSaleBadge  = entryType.GetField("saleBadge");
    }
}

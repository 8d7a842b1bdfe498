/*
 * Lays out the level-selection screen for mobile builds by writing fixed anchored positions and
 * scales into named child RectTransforms. It also moves the purchase-related controls far down the
 * canvas when the full mobile version is flagged. Start reads two static GameManager flags and
 * runs setMobilePositions before hidePurchaseComponents. When both flags are set, the second
 * call's y = -1000 positions replace the buy-button positions from the first call, but the scales
 * from the first call stay. Every element is looked up with Transform.Find, so each name must
 * match a direct child of this object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class mobile_ChooseLevel : MonoBehaviour
{
    /// <summary>
    /// The two flags are checked independently: if fullMobileVersion is set but forMobile is clear,
    /// the purchase controls are still moved away while the scene's desktop layout is left as it
    /// is.
    /// </summary>
    void Start()
    {
        if (GameManager.forMobile)
        {
            setMobilePositions();
        }

        if (GameManager.fullMobileVersion)
        {
            hidePurchaseComponents();
        }

    } // Start

    /// <summary>
    /// Every coordinate is hard-coded in the parent's anchored space and nothing is derived from
    /// screen size, so the result depends on the anchors set in the scene. Transform.Find returns
    /// null for a missing child, and the chained GetComponent then throws, which skips every
    /// assignment after it.
    /// </summary>
    public void setMobilePositions()
    {
        RectTransform t = GetComponent<RectTransform>();


        // The header sits 40 units below its anchor and is enlarged about 1.46 times.
        t.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -40f);
        t.Find("header").GetComponent<RectTransform>().localScale = new Vector2(1.456568f, 1.456568f);

        // City icons form two rows at quarter scale: four at y = 167 (x = -423, -139, 147, 434,
        // about 285 apart) and five at y = -95 (x = -557, -278, -1, 276, 553, about 277 apart).
        t.Find("KingstonJamaica").GetComponent<RectTransform>().anchoredPosition = new Vector2(-423f, 167f);
        // Assigning a Vector2 to localScale converts it to a Vector3 with z = 0.
        t.Find("KingstonJamaica").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("TorontoIsland").GetComponent<RectTransform>().anchoredPosition = new Vector2(-139f, 167f);
        t.Find("TorontoIsland").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("Castlegar").GetComponent<RectTransform>().anchoredPosition = new Vector2(147f, 167f);
        t.Find("Castlegar").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);
        

        t.Find("Boston").GetComponent<RectTransform>().anchoredPosition = new Vector2(434f, 167f);
        t.Find("Boston").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);


        t.Find("RockyMountain").GetComponent<RectTransform>().anchoredPosition = new Vector2(-557f, -95f);
        t.Find("RockyMountain").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("LaGuardia").GetComponent<RectTransform>().anchoredPosition = new Vector2(-278f, -95f);
        t.Find("LaGuardia").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("Vancouver").GetComponent<RectTransform>().anchoredPosition = new Vector2(-1f, -95f);
        t.Find("Vancouver").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);


        t.Find("LosAngeles").GetComponent<RectTransform>().anchoredPosition = new Vector2(276f, -95f);
        t.Find("LosAngeles").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);


        t.Find("Seattle").GetComponent<RectTransform>().anchoredPosition = new Vector2(553f, -95f);
        t.Find("Seattle").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        // Gibraltar, SanDiego and Dallas all get x = 500, y = -1500, far below both rows, so these
        // three stack on one another instead of taking a grid slot.
        t.Find("Gibraltar").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, -1500f);
        t.Find("Gibraltar").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("SanDiego").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, -1500f);
        t.Find("SanDiego").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);

        t.Find("Dallas").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, -1500f);
        t.Find("Dallas").GetComponent<RectTransform>().localScale = new Vector2(0.25f, 0.25f);


        // Each label keeps its icon's x to within a few units. Top-row labels sit at y = 40 (127
        // below 167), and bottom-row labels sit at y = -195 (100 below -95).
        t.Find("kj_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-420f, 40f);
        t.Find("kj_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);


        t.Find("to_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-143f, 40f);
        t.Find("to_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("cg_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(146f, 40f);
        t.Find("cg_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("bo_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(431f, 40f);
        t.Find("bo_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);


        t.Find("rm_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-554f, -195f);
        t.Find("rm_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("lg_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-282f, -195f);
        t.Find("lg_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("vancouver_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-2f, -195f);
        t.Find("vancouver_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("LosAngeles_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(273f, -195f);
        t.Find("LosAngeles_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("Seattle_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(543f, -195f);
        t.Find("Seattle_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        // Labels of the three parked levels share y = -1600, 100 below their shared icon position.
        t.Find("Gibraltar_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, -1600f);
        t.Find("Gibraltar_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("SanDiego_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, -1600f);
        t.Find("SanDiego_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        t.Find("Dallas_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, -1600f);
        t.Find("Dallas_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);


        // Buy buttons overlay their level icons slightly lower (155 against 167, and -98 against
        // -95) at 0.28 scale. Three of them go on the top row, starting with TorontoIsland.
        t.Find("TorontoIsland_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-139f, 155f);
        t.Find("TorontoIsland_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);

        t.Find("Castlegar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(150f, 155f);
        t.Find("Castlegar_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);


        t.Find("Boston_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(437f, 155f);
        t.Find("Boston_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);

        t.Find("RockyMountain_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-552f, -98f);
        t.Find("RockyMountain_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);

        t.Find("LaGuardia_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-278f, -98f);
        t.Find("LaGuardia_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);


        t.Find("Vancouver_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(2f, -98f);
        t.Find("Vancouver_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);

        t.Find("LosAngeles_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(279f, -98f);
        t.Find("LosAngeles_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.28f);


        t.Find("Seattle_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(556f, -98f);
        // From Seattle_buy on, the scale is non-uniform: 0.28 wide by 0.32 tall.
        t.Find("Seattle_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.32f);

        // The parked levels' buy buttons join their icons at y = -1500, offset to x = 503.
        t.Find("Gibraltar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, -1500f);
        t.Find("Gibraltar_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.32f);

        t.Find("SanDiego_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, -1500f);
        t.Find("SanDiego_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.32f);

        t.Find("Dallas_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, -1500f);
        t.Find("Dallas_buy").GetComponent<RectTransform>().localScale = new Vector2(0.28f, 0.32f);


        // Back, Help and RestorePurchasesButton share the row y = 38, and Help is scaled 0.9 by
        // 0.8.
        t.Find("Back").GetComponent<RectTransform>().anchoredPosition = new Vector2(-167f, 38f);
        t.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

        t.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(464f, 38f);
        t.Find("RestorePurchasesButton").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

        t.Find("Help").GetComponent<RectTransform>().anchoredPosition = new Vector2(179f, 38f);
        t.Find("Help").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.8f);

        // Panel only gets a scale, doubled in both axes, and keeps the position it has in the
        // scene.
        t.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

    } // setMobilePositions

    /// <summary>
    /// Only anchoredPosition changes here: nothing is deactivated and no scale is touched, so the
    /// elements can still be found by name. A later call to setMobilePositions would put the buy
    /// buttons back on the grid.
    /// </summary>
    public void hidePurchaseComponents()
    {
        Debug.Log("hidePurchaseComponents(), fullMobileVersion = " + GameManager.fullMobileVersion);
        RectTransform t = GetComponent<RectTransform>();

        // The x values differ per element (-3, -415, 415, -599, -699), but every element here gets
        // the same y = -1000.
        t.Find("pleaseWait").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3f, -1000f);

        t.Find("TorontoIsland_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);

        t.Find("Castlegar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);


        t.Find("Boston_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("RockyMountain_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);

        t.Find("LaGuardia_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);


        t.Find("Vancouver_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("LosAngeles_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);


        t.Find("Seattle_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("Gibraltar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("SanDiego_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("Dallas_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);

        t.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-599f, -1000f);

        t.Find("Help").GetComponent<RectTransform>().anchoredPosition = new Vector2(-699f, -1000f);
    } // hidePurchaseComponents

} // class mobile_ChooseLevel

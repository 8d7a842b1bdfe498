/*
 * Applies a fixed mobile layout to the game-mode selection screen when GameManager.forMobile is
 * set, writing anchored positions and scales into named child RectTransforms. Start is empty, so
 * the layout changes only when setMobilePositions is called explicitly. The forMobile check sits
 * inside that method, so calling it on a non-mobile build changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class mobile_choose_game_mode : MonoBehaviour
{
    void Start()
    {

    } // Start

    public void setMobilePositions()
    {
        if (GameManager.forMobile)
        {
            RectTransform t = GetComponent<RectTransform>();

            // For Castlegar the header goes to y = 500, far above the y = -83 used for every other
            // airport.
            if (GameManager.airport == Airport.Castlegar)
            {
                t.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 500f);
            }
            else
            {
                t.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -83f);
            }


            t.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

            // Fire and LargeFire mirror each other at x = -235 and 235 on the same row.
            t.Find("Fire").GetComponent<RectTransform>().anchoredPosition = new Vector2(-235f, -157f);
            t.Find("Fire").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            t.Find("LargeFire").GetComponent<RectTransform>().anchoredPosition = new Vector2(235f, -157f);
            t.Find("LargeFire").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);


            // The four mode buttons form a column at x = -368, spaced 100 apart from y = 128 down
            // to -172.
            t.Find("ContinuousPlay").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, 128f);
            t.Find("ContinuousPlay").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            t.Find("BuildingTraffic").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, 28f);
            t.Find("BuildingTraffic").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            t.Find("TimeTrial").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, -72f);
            t.Find("TimeTrial").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            t.Find("Move100").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, -172f);
            t.Find("Move100").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);


            // emergencies is optional and moved only when present. noEmergencies must exist, and
            // both go to the same spot (-231, -130).
            if (t.Find("emergencies") != null)
            {
                t.Find("emergencies").GetComponent<RectTransform>().anchoredPosition = new Vector2(-231f, -130f);
            }
            t.Find("noEmergencies").GetComponent<RectTransform>().anchoredPosition = new Vector2(-231f, -130f);

            t.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            t.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);


        } // if (GameManager.forMobile)



    } // setMobilePositions

} // class mobile_choose_game_mode

/*
 * Enlarges the traffic-pattern selection screen on mobile, running once from Start when
 * GameManager.forMobile is true. The header is moved and doubled, while the pattern buttons and
 * Back are set to scale 1, overriding any other scale they have in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class mobile_choose_traffic_pattern : MonoBehaviour
{
    void Start()
    {
        setMobilePositions();
    } // Start

    public void setMobilePositions()
    {
        if (GameManager.forMobile == true)
        {
            RectTransform t = GetComponent<RectTransform>();

            t.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -88f);
            t.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);


            t.Find("Pattern A").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            t.Find("Pattern B").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);


            t.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            t.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

        } // if (GameManager.forMobile == true)


    } // setMobilePositions

} // class mobile_choose_traffic_pattern

/*
 * When GameManager.forMobile is set, Start repositions the high-score screen's title and two
 * buttons by name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class mobile_highScores : MonoBehaviour
{
    void Start()
    {
        if (GameManager.forMobile)
        {
            setMobilePositions();
        }
    } // Start

    public void setMobilePositions()
    {
        // addresses display problem on iPad when going to High Scores scene from game
        RectTransform t = GetComponent<RectTransform>();

        t.Find("title").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -28f);

        // MainMenu and LocalScores share the row y = 47 on opposite sides (x = -220 and 206), both
        // scaled 1.5. The title only moves.
        t.Find("MainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-220f, 47f);
        t.Find("MainMenu").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        t.Find("LocalScores").GetComponent<RectTransform>().anchoredPosition = new Vector2(206f, 47f);
        t.Find("LocalScores").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

    } // setMobilePositions

} // mobile_highScores

/*
 * On mobile builds, rewrites three instruction labels with touch wording, then repositions and
 * shrinks the mainMenu and next buttons when the component starts.
 */
using UnityEngine;
using UnityEngine.UI; 

public class mobile_instructions1 : MonoBehaviour
{

    void Start()
    {
		if(GameManager.forMobile){
			setMobilePositions ();
		}

    }

	public void setMobilePositions(){
		RectTransform tempRect = GetComponent<RectTransform>();

		// The \n escapes split each message into three lines inside the UI Text label.
		tempRect.Find ("Text").GetComponent<Text>().text = "Adjust your viewing\nangle by dragging your\nfinger left or right.";
		tempRect.Find ("Text (1)").GetComponent<Text>().text = "To control aircraft,\ntap on them directly.\n(Do not tap on tag).";
		tempRect.Find ("Text (3)").GetComponent<Text>().text = "Access game settings;\nView game from different\ncamera perspectives.";

		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-150.2f, 66);
		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().localScale = new Vector2 (0.9550714f, 0.9550716f);

		// next mirrors mainMenu: 160.2 versus -150.2 on x, with the same y of 66.
		tempRect.Find ("next").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (160.2f, 66);
		tempRect.Find ("next").GetComponent<RectTransform> ().localScale = new Vector2 (0.9550714f, 0.9550716f);
	}
}

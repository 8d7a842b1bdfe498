/*
 * Moves and rescales the title, menu buttons, notification, image and panel children into a mobile
 * layout. Start calls setMobilePositions without a check, and the GameManager.forMobile test
 * inside it leaves the desktop layout untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
 
public class mobile_intro : MonoBehaviour
{

    void Start()
    {
 		setMobilePositions ();
    }
	public void setMobilePositions(){
		if (GameManager.forMobile){
			// Each Find without a slash looks only among direct children of this RectTransform,
			// and a missing name makes the following GetComponent call throw, so later entries
			// stay unchanged.
			RectTransform tempRect = GetComponent<RectTransform>();		

			tempRect.Find ("title").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-418, -144);
			// The scale is non-uniform: x grows about 8.16 times and y about 3.71 times.
			tempRect.Find ("title").GetComponent<RectTransform> ().localScale = new Vector2 (8.155819f, 3.709275f);

			tempRect.Find ("newVersionNotification").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-291, 168);

			tempRect.Find ("Play").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (16, -300);
			tempRect.Find ("Play").GetComponent<RectTransform> ().localScale = new Vector2 (5.746583f, 3.785959f);

			tempRect.Find ("Instructions").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-365, -393);
			tempRect.Find ("Instructions").GetComponent<RectTransform> ().localScale = new Vector2 (5.746583f, 3.785959f);

			tempRect.Find ("Scores").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-377, -500);
			tempRect.Find ("Scores").GetComponent<RectTransform> ().localScale = new Vector2 (5.746583f, 3.785959f);

			tempRect.Find ("settings").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-316, -600);
			tempRect.Find ("settings").GetComponent<RectTransform> ().localScale = new Vector2 (3.278136f, 3.278137f);

			// Quit and Image only change position; their scale stays as authored.
			tempRect.Find ("Quit").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-68, -1929);

			tempRect.Find ("Image").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-1264f, 57);

			tempRect.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector2 (2f, 2f);
		}
	}
}

/*
 * On mobile builds, shifts the General and keyboard stuff groups and resizes mainMenu at start;
 * the two groups only change position, not scale.
 */
using UnityEngine;

public class mobile_instructions4 : MonoBehaviour
{

    void Start()
    {
		if(GameManager.forMobile){
			setMobilePositions ();
		}
    }
	public void setMobilePositions(){
		RectTransform tempRect = GetComponent<RectTransform>();
		tempRect.Find ("General").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (800, -387);
		// Moves this group 2300 units below its anchor.
		tempRect.Find ("keyboard stuff").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -2300);
		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (140, 65);
		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().localScale = new Vector2 (0.95f, 0.95f);
	}
}

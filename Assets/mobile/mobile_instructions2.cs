/*
 * On mobile builds, places the mainMenu and next buttons at fixed anchored positions and scales
 * them when the component starts.
 */
using UnityEngine;
using UnityEngine.UI; 
public class mobile_instructions2 : MonoBehaviour
{

    void Start()
    {
		if(GameManager.forMobile){
			setMobilePositions ();
		}
    }
	public void setMobilePositions(){
		RectTransform tempRect = GetComponent<RectTransform>();
		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-150.2f, 66);
		tempRect.Find ("mainMenu").GetComponent<RectTransform> ().localScale = new Vector2 (0.9550714f, 0.9550716f);

		tempRect.Find ("next").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (160.2f, 66);
		// next shrinks to 0.9, slightly below the roughly 0.955 used for mainMenu.
		tempRect.Find ("next").GetComponent<RectTransform> ().localScale = new Vector2 (0.9f, 0.9f);

	}
}

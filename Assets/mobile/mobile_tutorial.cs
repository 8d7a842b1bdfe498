/*
 * Start calls setMobilePositions, which on mobile builds resets the GotIt child's x and y scale to
 * 1.
 */
using UnityEngine;
using UnityEngine.UI; 
public class mobile_tutorial : MonoBehaviour
{

    void Start()
    {
		setMobilePositions ();
    }
	public void setMobilePositions(){
		if (GameManager.forMobile) {
			RectTransform tempRect = GetComponent<RectTransform> ();

			tempRect.Find ("GotIt").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);
		}
	}
}

/*
 * On mobile builds, enlarges the three popup panels and thirteen state panels under Panels to 1.3
 * times in x and y when the component starts. Each target is reached by a slash path through
 * nested children, so a renamed or moved child makes Find return null and the next call throw,
 * skipping every later panel.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class mobile_scenes_UI : MonoBehaviour
{

    void Start()
    {
		if(GameManager.forMobile){
			setMobilePositions ();
		}
		
    }


	public void setMobilePositions()
	{		
		RectTransform parentPanel = GetComponent<RectTransform> ();

		//set popup sizes		
		parentPanel.Find("Panels/PopupQuit/Panel").GetComponent <RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1);
		// Popups scale their inner Panel child rather than the popup root; z stays 1 so depth is
		// unchanged.
		parentPanel.Find("Panels/PopupGameOver/Panel").GetComponent <RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1);
		parentPanel.Find("Panels/PopupPause/Panel").GetComponent <RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1);	

		// Set panel sizes
		Vector3 scaleFactor = new Vector3 (1.3f, 1.3f, 1f);
		// Vector3 is a struct, so each assignment stores its own copy of scaleFactor; later
		// changes to one panel's scale do not affect the others.
		parentPanel.Find("Panels/Panel_Inbound").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_FinalApproach").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_GoAround").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_RunwayChange").GetComponent <RectTransform>().localScale = scaleFactor;

		parentPanel.Find("Panels/Panel_LandingRoll").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_TaxiIn").GetComponent <RectTransform>().localScale = scaleFactor;

		parentPanel.Find("Panels/Panel_Loading").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_RequestingTaxi").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_TaxiOut").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_TaxiShort").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_PastHoldLine").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_Takeoff").GetComponent <RectTransform>().localScale = scaleFactor;
		parentPanel.Find("Panels/Panel_Climbout").GetComponent <RectTransform>().localScale = scaleFactor;

		
		
	}

}

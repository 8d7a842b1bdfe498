/*
 * Repositions and rescales the settings screen for mobile: the heading, one row each for traffic
 * rate, radar, aircraft tags, swipe direction, weather and comments, the three volume sliders, and
 * the Play button. Start is empty and the method does not test GameManager.forMobile, so the
 * layout changes only when another component calls setMobilePositions. Every target is found by a
 * slash path from this RectTransform, and a missing child makes Find return null so the next call
 * throws and later rows stay unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class mobile_settings_start : MonoBehaviour
{

    void Start()
    {
    }
	public void setMobilePositions(){
		// All values are anchoredPosition offsets, measured from each element's own anchors, so
		// the same number can land in different places for elements anchored differently.
		RectTransform tempRect = GetComponent<RectTransform>();

		// settings text
		tempRect.Find ("settingsText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (214, -56);
		tempRect.Find ("settingsText").GetComponent<RectTransform> ().localScale = new Vector2 (1.633137f, 1.633137f);

		// traffic rate
		tempRect.Find ("TrafficRate/trafficRateText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (6.66f, 17);
		tempRect.Find ("TrafficRate/trafficRateText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		// lightText at x 270 and madnessText at x 400 put the option labels 130 units apart.
		tempRect.Find ("TrafficRate/lightText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (270f, 3);
		tempRect.Find ("TrafficRate/lightText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		tempRect.Find ("TrafficRate/madnessText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (400f, 3);
		tempRect.Find ("TrafficRate/madnessText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		tempRect.Find ("TrafficRate/slider_trafficRate").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-9.1f, 46);
		// This slider doubles only its height (1, 2); the other row sliders scale 1.5 evenly.
		tempRect.Find ("TrafficRate/slider_trafficRate").GetComponent<RectTransform> ().localScale = new Vector2 (1f, 2);

		// show radar
		tempRect.Find ("ControlRoom/radarText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (6.66f, -2);
		tempRect.Find ("ControlRoom/radarText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		tempRect.Find ("ControlRoom/showRadarText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (322f, 19);
		tempRect.Find ("ControlRoom/showRadarText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		// showRadarText at 322 and hideRadarText at 432 leave a 110 unit gap, narrower than the
		// traffic row's 130.
		tempRect.Find ("ControlRoom/hideRadarText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (432f, 19);
		tempRect.Find ("ControlRoom/hideRadarText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		tempRect.Find ("ControlRoom/slider_Radar").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (82f, -3);
		tempRect.Find ("ControlRoom/slider_Radar").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// show aircraft tags
		tempRect.Find ("AircraftTags/aircraftTagsText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (6.66f, -9f);
		tempRect.Find ("AircraftTags/aircraftTagsText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		// Tags option labels share y 25.25; x 299 and 445 give a 146 unit gap.
		tempRect.Find ("AircraftTags/tagsMinimal").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (299f, 25.25f);
		tempRect.Find ("AircraftTags/tagsMinimal").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		tempRect.Find ("AircraftTags/tagsOn").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (445f, 25.25f);
		tempRect.Find ("AircraftTags/tagsOn").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		// Radar and tags sliders share the offset (82, -3), so both rows place their slider
		// identically relative to their anchors.
		tempRect.Find ("AircraftTags/slider_Tags").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (82f, -3);
		tempRect.Find ("AircraftTags/slider_Tags").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// swipe direction
		tempRect.Find ("SwipeDirection/swipeDirectionText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (6.66f, 0f);
		tempRect.Find ("SwipeDirection/swipeDirectionText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);
		// Besides layout, this row replaces the label's text with SWIPE DIRECTION through the
		// legacy UI Text component, so the object needs that component rather than a TextMeshPro
		// one.
		tempRect.Find ("SwipeDirection/swipeDirectionText").GetComponent<Text>().text = "SWIPE DIRECTION";

		tempRect.Find ("SwipeDirection/swipeNormalText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (291f, 18f);
		tempRect.Find ("SwipeDirection/swipeNormalText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		tempRect.Find ("SwipeDirection/swipeReverseText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (423f, 18f);
		tempRect.Find ("SwipeDirection/swipeReverseText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// The swipe slider sits at (90, -5), a little further right and lower than the radar and
		// tags sliders.
		tempRect.Find ("SwipeDirection/slider_swipeDirection").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (90f, -5);
		tempRect.Find ("SwipeDirection/slider_swipeDirection").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// weather
		tempRect.Find ("Weather/weatherText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (5, -4);
		tempRect.Find ("Weather/weatherText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		tempRect.Find ("Weather/sunnyText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (276f, 19f);
		tempRect.Find ("Weather/sunnyText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		tempRect.Find ("Weather/rainText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (392f, 19f);
		tempRect.Find ("Weather/rainText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		// Weather and comments sliders share x 42, but the comments slider drops to y -18.
		tempRect.Find ("Weather/slider_weather").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (42f, -3);
		tempRect.Find ("Weather/slider_weather").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// comments
		tempRect.Find ("comments/commentsText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (6.66f, -32f);
		tempRect.Find ("comments/commentsText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		tempRect.Find ("comments/commentsOnText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (282f, 4f);
		tempRect.Find ("comments/commentsOnText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f,1.5f);

		tempRect.Find ("comments/commentsOffText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (385f, 4f);
		tempRect.Find ("comments/commentsOffText").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		tempRect.Find ("comments/slider_comments").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (42f, -18);
		tempRect.Find ("comments/slider_comments").GetComponent<RectTransform> ().localScale = new Vector2 (1.5f, 1.5f);

		// music volume
		tempRect.Find ("SoundLevels/musicText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (333f, -47);
		tempRect.Find ("SoundLevels/musicText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		tempRect.Find ("SoundLevels/slider_music").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (94f, -72);
		// Volume sliders are scaled 0.8 wide and 1.6 tall, so height is doubled relative to width.
		tempRect.Find ("SoundLevels/slider_music").GetComponent<RectTransform> ().localScale = new Vector2 (.8f, 1.6f);

		// sound volume
		tempRect.Find ("SoundLevels/soundsText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (323f, -133);
		tempRect.Find ("SoundLevels/soundsText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);

		tempRect.Find ("SoundLevels/slider_sounds").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (94f, -157);
		tempRect.Find ("SoundLevels/slider_sounds").GetComponent<RectTransform> ().localScale = new Vector2 (.8f, 1.6f);

		// voice volume
		tempRect.Find ("SoundLevels/voicesText").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (328, -214);
		tempRect.Find ("SoundLevels/voicesText").GetComponent<RectTransform> ().localScale = new Vector2 (1, 1);
		
		tempRect.Find ("SoundLevels/slider_voices").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (94f, -238);
		tempRect.Find ("SoundLevels/slider_voices").GetComponent<RectTransform> ().localScale = new Vector2 (.8f, 1.6f);

		// play button
		tempRect.Find ("Play").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-144f, 47f);
		tempRect.Find ("Play").GetComponent<RectTransform> ().localScale = new Vector2 (.9318823f, .9318823f);
      

	}
}

/*
 * Draws airport ground traffic as sprite icons on a movable, resizable UI panel, mapping each
 * aircraft's world x and z to panel-local x and y. Start restores the panel's saved screen
 * position and size, rescaled to the current screen width, writes the settings back, and works out
 * the world-to-panel scale for the current airport. One icon per aircraft in the active airport's
 * list is created 0.2 s later by init. From 0.53 s, updateRadar runs every 0.02 s, moving one icon
 * per call in turn and recolouring them all. The public down, drag and up handlers move or resize
 * the panel; each drag reads the press point its down handler stored, and each resize keeps the
 * scale factor in step with the panel size.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewAsdeDisplay : MonoBehaviour {
    /// <summary>
    /// scaleDown holds the panel width when a resize starts. scaleUp holds the width after the last
    /// resize and is the base that drag_tl grows from.
    /// </summary>
    public float scaleDown = 350;
    public float scaleUp = 350;

    public GameObject target;
    public List<GameObject> targetList;
    /// <summary>
    /// Index of the aircraft updateRadar handles next; it starts at -1 so that the first call
    /// handles aircraft 0.
    /// </summary>
    private int i = -1;
    public int numPlanes;

    /// <summary>
    /// World units to panel pixels, proportional to the saved panel width (see calibrate).
    /// </summary>
    public float scaler;
    public Vector3 airportPosition;
    Main main;

    public GameObject bg;
    RectTransform bgrt;

    public GameObject dragger;
    Vector3 mouseDownPoint;
    Vector3 mouseUpPoint;
    Vector3 localMouseDown;

    RectTransform rt;
    RectTransform rtdragger;

    public Sprite radarAircraftRed;
    public Sprite radarAircraftBlue;
    public Sprite radarAircraftOrange;
    public Sprite radarAircraftWhite;
    public Sprite radarAircraftGreen;
    public Sprite radarAircraftYellow;

    /// <summary>
    /// After a press, the panel only follows the mouse once it has moved more than 35 pixels. The
    /// flag is set only on release, so the very first drag after loading moves at once.
    /// </summary>
    bool sticky;

    // Start is called before the first frame update
    void Start () {
        main = GameObject.Find ("main").GetComponent<Main> ();
        rt = (RectTransform) transform;
        bgrt = (RectTransform) bg.transform;
        rtdragger = (RectTransform) dragger.transform;
        calibrate ();
        targetList = new List<GameObject> ();
        // init must run before updateRadar indexes targetList, so the two delays (0.2 s and 0.53
        // s) keep that order.
        Invoke ("init", .2f);
        InvokeRepeating ("updateRadar", .53f, 0.02f);

        radarAircraftRed = Resources.Load ("radarAircraftRed", typeof (Sprite)) as Sprite;
        radarAircraftBlue = Resources.Load ("radarAircraftBlue", typeof (Sprite)) as Sprite;
        radarAircraftOrange = Resources.Load ("radarAircraftOrange", typeof (Sprite)) as Sprite;
        radarAircraftWhite = Resources.Load ("radarAircraftWhite", typeof (Sprite)) as Sprite;
        radarAircraftGreen = Resources.Load ("radarAircraftGreen", typeof (Sprite)) as Sprite;
        radarAircraftYellow = Resources.Load ("radarAircraftYellow", typeof (Sprite)) as Sprite;

        // The value 3 marks settings written by this code; a missing key reads as 0, so on a first
        // run this block is skipped.
        if (PlayerPrefs.GetFloat ("asdeSettingsPreviouslySaved_G") == 3) {

            float oldX = PlayerPrefs.GetFloat ("savedAsdeX");
            float oldY = PlayerPrefs.GetFloat ("savedAsdeY");
            float oldRes = PlayerPrefs.GetFloat ("savedAsdeResolution");

            // Saved positions are rescaled by the width ratio: saved at 1280 and shown at 1920
            // gives 1.5, so an x of 600 becomes 900. y uses the same width ratio.
            float sizeCorrection = Screen.width / oldRes;

            oldX = oldX * sizeCorrection;
            oldY = oldY * sizeCorrection;

            PlayerPrefs.SetFloat ("savedAsdeX", oldX);
            PlayerPrefs.SetFloat ("savedAsdeY", oldY);

            transform.position = new Vector3 (PlayerPrefs.GetFloat ("savedAsdeX"), PlayerPrefs.GetFloat ("savedAsdeY"), 0);
            bg.transform.position = transform.position;
            rt.sizeDelta = new Vector2 (
                PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX"),
                PlayerPrefs.GetFloat ("savedAsdeSizeDeltaY")
            );
            bgrt.sizeDelta = rt.sizeDelta;

            // Puts the drag handle at the panel's top-left, half the width left and half the
            // height up from its origin.
            dragger.transform.localPosition = new Vector3 (-rt.rect.width / 2, rt.rect.height / 2, 0);

        }
        // Whether or not anything was restored, the current values and screen width are saved, so
        // the next run rescales from this resolution.
        PlayerPrefs.SetFloat ("asdeSettingsPreviouslySaved_G", 3);
        PlayerPrefs.SetFloat ("savedAsdeX", transform.position.x);
        PlayerPrefs.SetFloat ("savedAsdeY", transform.position.y);
        PlayerPrefs.SetFloat ("savedAsdeSizeDeltaX", rt.sizeDelta.x);
        PlayerPrefs.SetFloat ("savedAsdeSizeDeltaY", rt.sizeDelta.y);
        PlayerPrefs.SetFloat ("savedAsdeResolution", Screen.width);
        // Runs again because savedAsdeSizeDeltaX may just have been written; on a first run the
        // earlier call read 0 and left scaler at 0.
        calibrate ();
    }

    void calibrate () {
        // scaler is the airport's factor times the panel width over 350; Boston at width 700 gives
        // 0.08179 × 2 = 0.16358. airportPosition is the world point mapped to the panel's centre.
        // An airport not in the switch leaves both values unchanged.
        switch (GameManager.airport) {
            case Airport.Boston:
                scaler = 0.08179f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (15845, 2, -5580);
                break;
            case Airport.Castlegar:
                scaler = 0.111f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (1200, 2, -1877);
                break;
            case Airport.KingstonJamaica:
                scaler = 0.11647f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4214, 2, 5106);
                break;
            case Airport.LaGuardia:
                scaler = 0.10321f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (14068, 2, 164);
                break;
            case Airport.LosAngeles:
                scaler = 0.0715f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (16167, 2, -5103);
                break;
            case Airport.RockyMountain:
                scaler = 0.09997f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (12904, 2, -467);
                break;
            case Airport.TorontoIsland:
                scaler = 0.11f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4081, 2, 4184);
                break;
            case Airport.Vancouver:
                scaler = 0.3176f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4891, 2, 5996);
                break;
            case Airport.Seattle:
                scaler = 0.083f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (15105, 2, 816);
                break;
            case Airport.Gibraltar:
                scaler = 0.11f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4891, 2, 5996);
                break;
            case Airport.SanDiego:
                scaler = 0.11f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4891, 2, 5996);
                break;
            case Airport.Dallas:
                scaler = 0.11f * (PlayerPrefs.GetFloat ("savedAsdeSizeDeltaX") / 350);
                airportPosition = new Vector3 (4891, 2, 5996);
                break;
        }
    }

    void init () {
        numPlanes = GameManager.activeAirport.aircraftList.Count;
        for (int i = 0; i < numPlanes; i++) {
            target = (GameObject) Instantiate (Resources.Load ("NewRadarTarget"));
            target.transform.SetParent (transform, false);
            targetList.Add (target);
            // The icon's index matches the aircraft's index in aircraftList, so a click on icon i
            // refers to aircraft i.
            target.GetComponent<RadarTargetClickScript> ().aircraftNumber = i;
            target.SetActive (false);
        }
        for (int i = 0; i < numPlanes; i++) {
            RectTransform rt = (RectTransform) targetList[i].transform;
            // Icons grow with the panel up to 350 wide, then stay at 100; a 280-wide panel gives
            // 80 by 80 icons, and 350 / 3.5 is exactly 100.
            if (this.rt.sizeDelta.x < 350) {
                rt.sizeDelta = new Vector2 (this.rt.sizeDelta.x / 3.5f, this.rt.sizeDelta.y / 3.5f);
            } else {
                rt.sizeDelta = new Vector2 (100, 100);
            }
        }
    }

    void updateRadar () {
        i++;
        if (i >= numPlanes) {
            i = 0;
        }

        // Only one aircraft moves per call, so with 20 aircraft each icon is repositioned every
        // 0.4 s.
        GameObject target = GameManager.activeAirport.aircraftList[i];
        targetList[i].SetActive (target.activeSelf);

        // World z becomes panel y; with Boston's scaler at width 350, an aircraft 1000 units east
        // of airportPosition sits about 81.8 pixels right of the centre.
        Vector3 newVector = new Vector3 ((target.transform.position.x - airportPosition.x) * scaler, (target.transform.position.z - airportPosition.z) * scaler, 0);
        targetList[i].transform.localPosition = newVector;

        Vector3 rotation = new Vector3 (0f, 0f, fixAngle (target.transform.localEulerAngles.y - this.transform.localEulerAngles.z));
        targetList[i].transform.eulerAngles = rotation;

        // Icons are hidden outside ±166 pixels, scaled by panel width (±332 at 700), on both axes,
        // and also when the aircraft is more than 50 units high.
        if (newVector.x > 166 * (this.rt.sizeDelta.x / 350) || newVector.y > 166 * (this.rt.sizeDelta.x / 350) || newVector.x < -166 * (this.rt.sizeDelta.x / 350) || newVector.y < -166 * (this.rt.sizeDelta.x / 350) || target.transform.position.y > 50) {
            targetList[i].SetActive (false);
        }
        // Unlike the position update, colours are refreshed for every aircraft on each call.
        for (int i = 0; i < numPlanes; i++) {
            target = GameManager.activeAirport.aircraftList[i];
            Aircraft aircraftScript = target.GetComponent<Aircraft> ();
            setTargetColor (targetList[i], aircraftScript);
        }
    }

    //set color based on aircraft state
    private void setTargetColor (GameObject targ, Aircraft aircraftScript) {
        //red the airplane is looking for where to go next
        if (aircraftScript.flightPhase == FlightPhase.requestingTaxi) {
            targ.GetComponent<Image> ().sprite = radarAircraftRed;
        }

        //orange if the plane has stopped but not facing the right direction
        else if (aircraftScript.speed == 0 && aircraftScript.stopForTraffic == -1 && aircraftScript.finishedPushbackTurns && aircraftScript.flightPhase != FlightPhase.loading) {
            targ.GetComponent<Image> ().sprite = radarAircraftOrange;
        }

        //white if plane is moving normally
        else {
            targ.GetComponent<Image> ().sprite = radarAircraftWhite;
        }

        //green if plane is selected
        if (aircraftScript.planeIsSelected) {
            targ.GetComponent<Image> ().sprite = radarAircraftGreen;
        }

        //yellow if emergency
        if (aircraftScript.emergencyInEffect) {
            targ.GetComponent<Image> ().sprite = radarAircraftYellow;
        }
    }

    private float fixAngle (float oldAngle) {
        // Turns the heading into the opposite rotation sense for the UI z angle; 90 becomes 270.
        return 360 - oldAngle;
    }

    public void drag_radar () {
        if (Mathf.Abs (mouseDownPoint.x - Input.mousePosition.x) > 35 || Mathf.Abs (mouseDownPoint.y - Input.mousePosition.y) > 35) { //if you drag by more than 35 pixels it is not longer a sticky click.
            sticky = false;
        }

        if (!sticky) {
            // Adds the offset stored by down_radar, so the panel keeps the point under the cursor
            // instead of jumping its centre to the mouse.
            transform.position = Input.mousePosition + new Vector3 (localMouseDown.x, localMouseDown.y, 0);
            // These checks keep the panel's position, not its edges, inside the screen.
            if (transform.position.x < 0) {
                transform.position = new Vector3 (0, transform.position.y, transform.position.z);
            }
            if (transform.position.x > Screen.width) {
                transform.position = new Vector3 (Screen.width, transform.position.y, transform.position.z);
            }
            if (transform.position.y < 0) {
                transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
            }
            if (transform.position.y > Screen.height) {
                transform.position = new Vector3 (transform.position.x, Screen.height, transform.position.z);
            }
            bg.transform.position = transform.position;

            PlayerPrefs.SetFloat ("savedAsdeX", transform.position.x);
            PlayerPrefs.SetFloat ("savedAsdeY", transform.position.y);
            PlayerPrefs.SetFloat ("savedAsdeSizeDeltaX", rt.sizeDelta.x);
            PlayerPrefs.SetFloat ("savedAsdeSizeDeltaY", rt.sizeDelta.y);
        }

    }

    public void down_radar () {
        // An early return here leaves mouseDownPoint and localMouseDown from the previous press,
        // and suspendPanForRadarDrag unchanged.
        if (main.settingsWindowActive || main.cameraDrawerActive) { //so you can't accidentally drag when clicking to close drawer
            return;
        }

        //to prevent dragging the radar from also panning the tower view camera
        main.suspendPanForRadarDrag = true;


        //to prevent from re-centering on radar location when clicking the edges to drag
        mouseDownPoint.x = Input.mousePosition.x;
        mouseDownPoint.y = Input.mousePosition.y;

        localMouseDown = new Vector3 (transform.position.x - Input.mousePosition.x, transform.position.y - Input.mousePosition.y, 0);
    }

    public void up_radar () {
        if (main.settingsWindowActive || main.cameraDrawerActive) { //so you can't accidentally drag when clicking to close drawer
            return;
        }

        // Re-arms the 35-pixel threshold for the next press.
        sticky = true;

        //stop preventing camera from panning during radar drag
        main.suspendPanForRadarDrag = false;

        mouseUpPoint.x = Input.mousePosition.x;
        mouseUpPoint.y = Input.mousePosition.y;
    }

    //TOP LEFT AKA: RESIZE REMAINING TWO CORNERS (REDUNDANT-ish)
    public void drag_tl () {

        if (Mathf.Abs (mouseDownPoint.x - Input.mousePosition.x) > 35 || Mathf.Abs (mouseDownPoint.y - Input.mousePosition.y) > 35) { //if you drag by more than 35 pixels it is not longer a sticky click.
            sticky = false;
        }

        if (!sticky) {
            // Moving left and up grows the panel; 100 pixels left and 50 up give (100 + 50) × 0.2
            // = 30, so a panel that last ended at 350 becomes 380 by 380. The size stays square.
            float newScale = ((mouseDownPoint.x - Input.mousePosition.x) + (Input.mousePosition.y - mouseDownPoint.y)) * 0.2f;
            this.rt.sizeDelta = new Vector2 (scaleUp + newScale, scaleUp + newScale);
            bgrt.sizeDelta = this.rt.sizeDelta;

            bg.transform.position = transform.position;

            dragger.transform.localPosition = new Vector3 (-rt.rect.width / 2, rt.rect.height / 2, 0);

            PlayerPrefs.SetFloat ("savedAsdeX", transform.position.x);
            PlayerPrefs.SetFloat ("savedAsdeY", transform.position.y);
            PlayerPrefs.SetFloat ("savedAsdeSizeDeltaX", this.rt.sizeDelta.x);
            PlayerPrefs.SetFloat ("savedAsdeSizeDeltaY", this.rt.sizeDelta.y);
        }

        // Icon sizes are updated on every drag call, even before the 35-pixel threshold is passed.
        for (int i = 0; i < numPlanes; i++) {
            RectTransform rt = (RectTransform) targetList[i].transform;
            if (this.rt.sizeDelta.x < 350) {
                rt.sizeDelta = new Vector2 (this.rt.sizeDelta.x / 3.5f, this.rt.sizeDelta.y / 3.5f);
            } else {
                rt.sizeDelta = new Vector2 (100, 100);
            }
        }
    }

    //must be done BEFORE + is dragged - calibrates the drag size vs the uiscale
    public void down_tl () {
        if (main.settingsWindowActive || main.cameraDrawerActive) { //so you can't accidentally drag when clicking to close drawer
            return;
        }

        //to prevent dragging the radar from also panning the tower view camera
        main.suspendPanForRadarDrag = true;


        //to prevent from re-centering on radar location when clicking the edges to drag
        mouseDownPoint.x = Input.mousePosition.x;
        mouseDownPoint.y = Input.mousePosition.y;

        localMouseDown = new Vector3 (transform.position.x - Input.mousePosition.x, transform.position.y - Input.mousePosition.y, 0);

        // Becomes the denominator that up_tl uses to rescale scaler.
        scaleDown = rt.sizeDelta.x;
    }

    //must be done AFTER + is done being dragged
    public void up_tl () {
        if (main.settingsWindowActive || main.cameraDrawerActive) { //so you can't accidentally drag when clicking to close drawer
            return;
        }

        sticky = true;

        //stop preventing camera from panning during radar drag
        main.suspendPanForRadarDrag = false;

        mouseUpPoint.x = Input.mousePosition.x;
        mouseUpPoint.y = Input.mousePosition.y;

        dragger.transform.localPosition = new Vector3 (-rt.rect.width / 2, rt.rect.height / 2, 0);

        // Scaling scaler by new width over old width keeps positions proportional to the panel;
        // going from 350 to 420 multiplies it by 1.2. This is the same proportion calibrate uses.
        scaleUp = rt.sizeDelta.x;
        float scaleDifference = scaleUp / scaleDown;
        scaler *= scaleDifference;

        for (int i = 0; i < numPlanes; i++) {
            RectTransform rt = (RectTransform) targetList[i].transform;
            if (this.rt.sizeDelta.x < 350) {
                rt.sizeDelta = new Vector2 (this.rt.sizeDelta.x / 3.5f, this.rt.sizeDelta.y / 3.5f);
            } else {
                rt.sizeDelta = new Vector2 (100, 100);
            }
        }
    }
}

/*
 * Draws a scaled top-down radar of the active airport's aircraft as UI targets, with up to five
 * path segments each, and lets the player move and resize the radar panel. Start restores the
 * saved panel layout and calibrates a world-to-radar scale for the current airport. It then
 * schedules init to spawn one target and five path lines per aircraft, and updateRadar to refresh
 * them. targetList and pathLineList are indexed by each aircraft's position in the active
 * airport's lists, so both must stay in step with those lists. The pointer handlers share
 * mouseDownPoint, sticky and the scale fields, so each drag needs its down call first and its up
 * call last.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class NewRadarDisplay : MonoBehaviour
{
    /// <summary>
    /// Holds the last target spawned by init; targetList holds all of them.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Entry k is the radar target for aircraft k, and its click script receives k as
    /// aircraftNumber.
    /// </summary>
    public List<GameObject> targetList;
    /// <summary>
    /// Aircraft count is read once in init, and updateRadar and up_tl loop up to it, so aircraft
    /// added later get no target.
    /// </summary>
    public int numPlanes;
    /// <summary>
    /// Converts world units to radar units. calibrate sets it to a per-airport constant times
    /// savedRadarSizeDeltaX / 350, and up_tl multiplies it again after each resize.
    /// </summary>
    public float scaler;

    // airport center (in rdr pd) x of east hangar, z of airplane door
    public Vector3 airportPosition;

    Main main;

    public GameObject bg;
    public GameObject dragger;
    /// <summary>
    /// Holds five lines per aircraft, stored consecutively, so aircraft k owns entries k*5 to
    /// k*5+4.
    /// </summary>
    List<GameObject> pathLineList = new List<GameObject>();


    //radius of radarscreen (in radarscreen units)
    public float scaleDown = 350f;
    /// <summary>
    /// Radar width when the last resize finished; drag_tl grows or shrinks the panel from this
    /// value.
    /// </summary>
    public float scaleUp = 350f;

    /// <summary>
    /// Pointer position at the last down_radar or down_tl, used for the 35 pixel sticky threshold
    /// and for the resize delta.
    /// </summary>
    Vector3 mouseDownPoint;
    Vector3 mouseUpPoint;
    /// <summary>
    /// Offset from the pointer to the radar position at press time, added back while dragging so
    /// the panel keeps its grab point instead of jumping to the pointer.
    /// </summary>
    Vector3 localMouseDown;
    RectTransform rt;
    RectTransform bgrt;
    RectTransform rtdragger;
    /// <summary>
    /// Round-robin aircraft index for updateRadar; it starts at -1 so the first call handles
    /// aircraft 0.
    /// </summary>
    int i = -1;

    public Sprite radarAircraftRed;
    public Sprite radarAircraftBlue;
    public Sprite radarAircraftOrange;
    public Sprite radarAircraftWhite;
    public Sprite radarAircraftGreen;
    public Sprite radarAircraftYellow;

    private void Start()
    {
        main = GameObject.Find("main").GetComponent<Main>();
        rt = (RectTransform)transform;
        bgrt = (RectTransform)bg.transform;
        rtdragger = (RectTransform)dragger.transform;
        // This first calibration uses the size saved in an earlier run. On a first run the key is
        // missing, GetFloat returns 0 and scaler comes out 0, which the second call at the end
        // corrects.
        calibrate();
        targetList = new List<GameObject>();
        // init runs after 0.1 s, and updateRadar first runs at 0.515 s and then every 0.02 s, so
        // targets and path lines exist before any update reads them.
        Invoke("init", 0.1f);
        InvokeRepeating("updateRadar", .515f, .02f);
        // These loads replace any sprites assigned in the inspector.
        radarAircraftRed = Resources.Load("radarAircraftRed", typeof(Sprite)) as Sprite;
        radarAircraftBlue = Resources.Load("radarAircraftBlue", typeof(Sprite)) as Sprite;
        radarAircraftOrange = Resources.Load("radarAircraftOrange", typeof(Sprite)) as Sprite;
        radarAircraftWhite = Resources.Load("radarAircraftWhite", typeof(Sprite)) as Sprite;
        radarAircraftGreen = Resources.Load("radarAircraftGreen", typeof(Sprite)) as Sprite;
        radarAircraftYellow = Resources.Load("radarAircraftYellow", typeof(Sprite)) as Sprite;

        // A stored 3 marks that the layout keys below were written by an earlier run.
        if (PlayerPrefs.GetFloat("radarSettingsPreviouslySaved_G") == 3)
        {
            
            float tempX = PlayerPrefs.GetFloat("savedRadarX");
            float tempY = PlayerPrefs.GetFloat("savedRadarY");
            // Saved pixel positions are scaled by the change in screen width. For example, X 400
            // saved at width 1280 becomes 600 at width 1920. The rescaled values are written back
            // before they are applied.
            float radarResAdjust = Screen.width / PlayerPrefs.GetFloat("savedRadarResolution");
            tempX = tempX * radarResAdjust;
            tempY = tempY * radarResAdjust;
            PlayerPrefs.SetFloat("savedRadarX", tempX);
            PlayerPrefs.SetFloat("savedRadarY", tempY);

            transform.position = new Vector3(PlayerPrefs.GetFloat("savedRadarX"), PlayerPrefs.GetFloat("savedRadarY"), 0f);
            bg.transform.position = transform.position;
            // Size is restored exactly as saved, without the width adjustment.
            rt.sizeDelta = new Vector2(PlayerPrefs.GetFloat("savedRadarSizeDeltaX"), PlayerPrefs.GetFloat("savedRadarSizeDeltaY"));
            bgrt.sizeDelta = rt.sizeDelta;
            // Puts the resize handle at (-w/2, h/2) from the radar's origin, its top-left corner
            // when the pivot is centred.
            dragger.transform.localPosition = new Vector3(-rt.rect.width / 2f, rt.rect.height / 2f, 0);
        }

        //Save this round's settings
        PlayerPrefs.SetFloat("radarSettingsPreviouslySaved_G", 3);
        PlayerPrefs.SetFloat("savedRadarX", transform.position.x);
        PlayerPrefs.SetFloat("savedRadarY", transform.position.y);
        PlayerPrefs.SetFloat("savedRadarSizeDeltaX", rt.sizeDelta.x);
        PlayerPrefs.SetFloat("savedRadarSizeDeltaY", rt.sizeDelta.y);
        // The stored width is the base for the next run's position rescale.
        PlayerPrefs.SetFloat("savedRadarResolution", Screen.width);
        // Recalculates scaler from the size just saved, so a restored size, or the default size on
        // a first run, takes effect.
        calibrate();

    }

    /// <summary>
    /// Picks the airport centre and scaler from GameManager.airport. Each base factor applies at
    /// width 350 and scales linearly with the saved width; for example, LaGuardia at width 700
    /// gives .0169 × 2 = .0338. An airport without a case leaves both fields unchanged.
    /// </summary>
    private void calibrate()
    {
        switch (GameManager.airport)
        {

            case Airport.LaGuardia:
                scaler = .0169f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(14551, 2, 59);
                break;

            case Airport.LosAngeles:
                scaler = .019f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(16254, 2, -5161);
                break;

            case Airport.KingstonJamaica:
                scaler = .01611f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(5398, 2, 5001);
                break;

            case Airport.Boston:
                scaler = .017740382f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(16578f, 2f, -5409f);
                break;

            case Airport.Castlegar:
                scaler = .01606f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(1259f, 2f, -1841f);
                break;
            case Airport.RockyMountain:
                scaler = .01896f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(12934f, 2f, -267f);
                break;

            case Airport.TorontoIsland:
                scaler = 0.01614f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(4268, 2, 4268);
                break;

            case Airport.Vancouver:
                scaler = .035f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(5081, 2, 5790);
                break;
            case Airport.Seattle:
                scaler = .01614f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(14685f, 2f, 905f);
                break;
            case Airport.Gibraltar:
                scaler = .01614f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(12934f, 2f, -267f);
                break;
            case Airport.SanDiego:
                scaler = .01614f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(4268, 2, 4268);
                break;
            case Airport.Dallas:
                scaler = .01614f * (PlayerPrefs.GetFloat("savedRadarSizeDeltaX") / 350f);
                airportPosition = new Vector3(5081, 2, 5790);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// For each aircraft k, creates five path lines and one hidden target. The order in both lists
    /// follows this loop, which matches the index arithmetic in updateRadar.
    /// </summary>
    private void init()
    {
        numPlanes = GameManager.activeAirport.aircraftList.Count;

        for (int i = 0; i < numPlanes; i++)
        {
            // path lines for this plane
            for (int j = 0; j < 5; j++)
            {
                GameObject pathLine = (GameObject)Instantiate(Resources.Load("pathLine"));
                pathLine.transform.SetParent(transform);
            

                pathLineList.Add(pathLine);
            }

            target = (GameObject)Instantiate(Resources.Load("NewRadarTarget"));

            target.transform.SetParent(transform, false);
            targetList.Add(target);
            // Lets a click on this target select aircraft k.
            target.GetComponent<RadarTargetClickScript>().aircraftNumber = i;

            // Stays hidden until updateRadar shows it to match its aircraft.
            target.SetActive(false);

        }
    }

    /// <summary>
    /// Sprite priority: yellow for an emergency overrides green for the selected plane, which
    /// overrides the speed colour (white for normal, red for faster, blue for slower). A
    /// speedAdjustment outside these three cases keeps the previous sprite unless an override
    /// applies.
    /// </summary>
    private void setTargetColor(GameObject targ, Aircraft aircraftScript)
    {
        switch (aircraftScript.speedAdjustment)
        {
            case SpeedAdjustment.normal:
                targ.GetComponent<Image>().sprite = radarAircraftWhite;
                break;

            case SpeedAdjustment.faster:
                targ.GetComponent<Image>().sprite = radarAircraftRed;
                break;

            case SpeedAdjustment.slower:
                targ.GetComponent<Image>().sprite = radarAircraftBlue;
                break;

        }

        if (aircraftScript.planeIsSelected)
        {
            targ.GetComponent<Image>().sprite = radarAircraftGreen;
        }

        if (aircraftScript.emergencyInEffect)
        {
            targ.GetComponent<Image>().sprite = radarAircraftYellow;
        }

    }

    /// <summary>
    /// Each call recolours every target but repositions only one aircraft, cycling through them.
    /// With 10 aircraft, each one moves on screen every 0.2 s.
    /// </summary>
    private void updateRadar()
    {
        i++;
        if (i >= numPlanes)
        {
            i = 0;
        }

        // Colours are refreshed for all aircraft on each tick, so a selection or an emergency
        // shows without waiting for that aircraft's round-robin turn.
        for (int index = 0, n = numPlanes; index < n; ++index) //set plane color
        {
            Aircraft aircraftScript = GameManager.activeAirport.aircraftScriptList[index];
            setTargetColor(targetList[index], aircraftScript);
            
        }
        Aircraft aircraft = GameManager.activeAirport.aircraftScriptList[i];
        GameObject airc = GameManager.activeAirport.aircraftList[i];
        // Mirrors the aircraft's active state; the range and altitude check below can still hide
        // the target.
        targetList[i].SetActive(GameManager.activeAirport.aircraftList[i].activeSelf);
        // World x and z become radar x and y relative to the airport centre. For example, with
        // scaler .0338 an aircraft 1000 units east of centre sits at x 33.8.
        Vector3 scaledPosition = new Vector3(
            (airc.transform.position.x - airportPosition.x) * scaler,
            (airc.transform.position.z - airportPosition.z) * scaler,
            0f);

        targetList[i].transform.localPosition = scaledPosition;
        // Yaw is mirrored with 360 - angle, and the radar's own z rotation is subtracted.
        Vector3 rotation = new Vector3(0, 0, fixAngle(airc.transform.localEulerAngles.y - transform.localEulerAngles.z));
        targetList[i].transform.eulerAngles = rotation;

        // Hides targets beyond 166 radar units per 350 of width on either axis (±166 at width 350,
        // ±332 at 700), or whose aircraft is below height 10.
        if ((scaledPosition.x > 166 * (rt.sizeDelta.x / 350) || 
            scaledPosition.y > 166 * (rt.sizeDelta.x / 350) ||
            scaledPosition.x < -166 * (rt.sizeDelta.x / 350) ||
            scaledPosition.y < -166 * (rt.sizeDelta.x / 350)) || airc.transform.position.y < 10)
        {
            targetList[i].SetActive(false);
        }
        
        // Shows or hides all five of this aircraft's segments as a group; the checks below then
        // hide any segment that has no waypoint to end at.
        if (aircraft.updatePathDisplay)
        {
            pathLineList[i * 5].SetActive(true);
            pathLineList[i * 5 + 1].SetActive(true);
            pathLineList[i * 5 + 2].SetActive(true);
            pathLineList[i * 5 + 3].SetActive(true);
            pathLineList[i * 5 + 4].SetActive(true);
        }
        else
        {
            pathLineList[i * 5].SetActive(false);
            pathLineList[i * 5 + 1].SetActive(false);
            pathLineList[i * 5 + 2].SetActive(false);
            pathLineList[i * 5 + 3].SetActive(false);
            pathLineList[i * 5 + 4].SetActive(false);
        }

        // Without path display, or with no path or waypoint list, the segments stay as set above
        // and nothing is repositioned.
        if (!aircraft.updatePathDisplay)
        {
            return;
        }

        if(aircraft.aircraftPath == null)
        {
            return;
        }
        if(aircraft.aircraftPath.waypointList == null)
        {
            return;
        }

        // Segment 0 runs from the aircraft to the first waypoint, and segment k runs from waypoint
        // k-1 to waypoint k. Waypoints beyond the fifth are not drawn.
        if (aircraft.aircraftPath.waypointList.Count >= 1)
        {
            // points from the path
            setPathLine(pathLineList[i * 5], 
                new Vector3(airc.transform.position.x, 0, airc.transform.position.z),
                new Vector3 (aircraft.aircraftPath.waypointList[0].x, 0, aircraft.aircraftPath.waypointList[0].z));
        }
        else
        {
            pathLineList[i * 5].SetActive(false);
        }

        if (aircraft.aircraftPath.waypointList.Count >= 2)
        {
            // points from the path
            setPathLine(pathLineList[i * 5 + 1],
                new Vector3(aircraft.aircraftPath.waypointList[0].x, 0, aircraft.aircraftPath.waypointList[0].z),
                new Vector3(aircraft.aircraftPath.waypointList[1].x, 0, aircraft.aircraftPath.waypointList[1].z));
        }
        else
        {
            pathLineList[i * 5 + 1].SetActive(false);
        }

        if (aircraft.aircraftPath.waypointList.Count >= 3)
        {
            // points from the path
            setPathLine(pathLineList[i * 5 + 2],
                new Vector3(aircraft.aircraftPath.waypointList[1].x, 0, aircraft.aircraftPath.waypointList[1].z),
                new Vector3(aircraft.aircraftPath.waypointList[2].x, 0, aircraft.aircraftPath.waypointList[2].z));
        }
        else
        {
            pathLineList[i * 5 + 2].SetActive(false);
        }

        if (aircraft.aircraftPath.waypointList.Count >= 4)
        {
            // points from the path
            setPathLine(pathLineList[i * 5 + 3],
                new Vector3(aircraft.aircraftPath.waypointList[2].x, 0, aircraft.aircraftPath.waypointList[2].z),
                new Vector3(aircraft.aircraftPath.waypointList[3].x, 0, aircraft.aircraftPath.waypointList[3].z));
        }
        else
        {
            pathLineList[i * 5 + 3].SetActive(false);
        }

        if (aircraft.aircraftPath.waypointList.Count >= 5)
        {
            // points from the path
            setPathLine(pathLineList[i * 5 + 4],
                new Vector3(aircraft.aircraftPath.waypointList[3].x, 0, aircraft.aircraftPath.waypointList[3].z),
                new Vector3(aircraft.aircraftPath.waypointList[4].x, 0, aircraft.aircraftPath.waypointList[4].z));
        }
        else
        {
            pathLineList[i * 5 + 4].SetActive(false);
        }
    }

    // creates a line across the screen, starting at startPos, going to endPos
    private void setPathLine(GameObject go, Vector3 startPos, Vector3 endPos)
    {
        // shifted airport positions and scaled to screen
        startPos = adjustLinePositionForAirport(startPos);
        endPos = adjustLinePositionForAirport(endPos);

        // the center position of the actual line
        Vector3 center = new Vector3((startPos.x + endPos.x) * 0.5f, (startPos.z + endPos.z) * 0.5f, 0f);

        // length of the line to set.
        float xlen = Mathf.Abs(startPos.x - endPos.x);
        float zlen = Mathf.Abs(startPos.z - endPos.z);
        // Gives the Euclidean length in radar units; for example, differences of 30 and 40 give 50
        // and a y scale of 0.5.
        float dist = Mathf.Sqrt(xlen * xlen + zlen * zlen);

        // The adjusted x and z map to the radar's local x and y, the same way targets are placed.
        go.transform.localPosition = center; // set the center of the line to its proper place
        go.transform.localScale = new Vector3(.02f, dist * 0.010f, .02f); // we set the depth in case we ever want to look at this from side-on

        // Atan2(x, z) measures the angle from the radar's up axis toward +x. A segment pointing
        // along +x gives 90, which the rotation below turns into 270.
        float xdiffr = (endPos.x - startPos.x);
        float zdiffr = (endPos.z - startPos.z);

        // found the hard way, tan() isn't the correct formula to use
        float rAngle = Mathf.Atan2(xdiffr, zdiffr) * 57.3f; // the * 57.3 is so we get degrees not radians

        // Different sized pieces can adjust the position of the center, so we set angles separately
        go.transform.localEulerAngles = new Vector3(
            go.transform.localEulerAngles.x,
            go.transform.localEulerAngles.y,
            fixDegrees(360 - rAngle)); // flip the direction, as it's off by 180 degree

        return;
    }

    // shifts a position for an airport, and for radar screen size
    private Vector3 adjustLinePositionForAirport(Vector3 pos)
    {
        // Returns the offset from the airport centre times scaler in x and z, with y as 0;
        // setPathLine then reads z as the radar y.
        return new Vector3(0, 0, 0)
        {
            x = (pos.x - airportPosition.x) * scaler,
            z = (pos.z - airportPosition.z) * scaler
        };
    }

    /// <summary>
    /// Adds or subtracts 360 at most once: values above 360 lose 360 and values below 1 gain 360.
    /// For example, 450 becomes 90, 0 becomes 360, and 360 stays 360.
    /// </summary>
    public float fixDegrees(float degrees)
    {
        float ret = degrees;

        if (ret > 360f)
        {
            ret -= 360f;
        }
        else if (ret < 1f)
        {
            ret += 360f;
        }

        return ret;
    }

    /// <summary>
    /// Mirrors an angle, so 90 becomes 270. The result is not wrapped, so an input above 360 gives
    /// a negative value.
    /// </summary>
    float fixAngle(float oldAngle)
    {
        float newAngle = 360 - oldAngle;
        return newAngle;
    }

    /// <summary>
    /// Set by each up handler. While it is true, the drag handlers ignore the pointer until it
    /// moves more than 35 pixels from the last press point on either axis.
    /// </summary>
    bool sticky = false;
    /// <summary>
    /// Moves the panel with the pointer while keeping the press offset, clamps its position to the
    /// screen, moves the background with it and saves the layout on every drag event.
    /// </summary>
    public void drag_radar()
    {

        //if they drag, the drag becomes sticky, and they can't drop until they click again
        if (Mathf.Abs(mouseDownPoint.x - Input.mousePosition.x) > 35f || Mathf.Abs(mouseDownPoint.y - Input.mousePosition.y) > 35f)
        {
            sticky = false;
        }
        if (!sticky)
        {

            transform.position = Input.mousePosition + new Vector3(localMouseDown.x, localMouseDown.y, 0);

            //keep inside screen bounds
            if (transform.position.x < 0f)
            {
                transform.position = new Vector3(0f, transform.position.y, transform.position.z);
            }
            if (transform.position.x > Screen.width)
            {
                transform.position = new Vector3(Screen.width, transform.position.y, transform.position.z);
            }
            if (transform.position.y < 0)
            {
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);
            }
            if (transform.position.y > Screen.height)
            {
                transform.position = new Vector3(transform.position.x, Screen.height, transform.position.z);
            }


            bg.transform.position = transform.position;

            PlayerPrefs.SetFloat("savedRadarX", transform.position.x);
            PlayerPrefs.SetFloat("savedRadarY", transform.position.y);
            PlayerPrefs.SetFloat("savedRadarSizeDeltaX", rt.sizeDelta.x);
            PlayerPrefs.SetFloat("savedRadarSizeDeltaY", rt.sizeDelta.y);

        }
    }

    /// <summary>
    /// Ignored while the settings window or camera drawer is open. Otherwise it pauses camera
    /// panning and records the press point and grab offset for drag_radar.
    /// </summary>
    public void down_radar()
    {
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }
        main.suspendPanForRadarDrag = true;
        mouseDownPoint.x = Input.mousePosition.x;
        mouseDownPoint.y = Input.mousePosition.y;
        localMouseDown = new Vector3(transform.position.x - Input.mousePosition.x, transform.position.y - Input.mousePosition.y, 0);
    }
    /// <summary>
    /// Sets sticky so the next drag must pass the 35 pixel threshold, and resumes camera panning.
    /// </summary>
    public void up_radar()
    {
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }
        sticky = true;
        main.suspendPanForRadarDrag = false;
        mouseUpPoint.x = Input.mousePosition.x;
        mouseUpPoint.y = Input.mousePosition.y;
    }



    /// <summary>
    /// Resizes the panel as a square from the top-left handle; moving left or up grows it. With
    /// scaleUp 350, a drag 50 pixels left and 50 up gives diff (50 + 50) × 0.2 = 20 and a size of
    /// 370.
    /// </summary>
    public void drag_tl()
    {
        //if they drag, the drag becomes sticky, and they can't drop until they click again
        if (Mathf.Abs(mouseDownPoint.x - Input.mousePosition.x) > 35f || Mathf.Abs(mouseDownPoint.y - Input.mousePosition.y) > 35f)
        {
            sticky = false;
        }
        if (!sticky)
        {
            float diff = ((mouseDownPoint.x - Input.mousePosition.x) + (Input.mousePosition.y - mouseDownPoint.y)) * .2f;
            // Only sizeDelta changes here; scaler and target sizes are updated on release in
            // up_tl.
            rt.sizeDelta = new Vector2(scaleUp + diff, scaleUp + diff);
            bgrt.sizeDelta = rt.sizeDelta;
            bg.transform.position = transform.position;

            dragger.transform.localPosition = new Vector3(-rt.rect.width / 2f, rt.rect.height / 2f, 0);

            PlayerPrefs.SetFloat("savedRadarX", transform.position.x);
            PlayerPrefs.SetFloat("savedRadarY", transform.position.y);
            PlayerPrefs.SetFloat("savedRadarSizeDeltaX", rt.sizeDelta.x);
            PlayerPrefs.SetFloat("savedRadarSizeDeltaY", rt.sizeDelta.y);

        }
    }

    /// <summary>
    /// Besides the drag setup, stores the width before resizing as scaleDown for the ratio in
    /// up_tl.
    /// </summary>
    public void down_tl()
    {
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }
        main.suspendPanForRadarDrag = true;
        mouseDownPoint.x = Input.mousePosition.x;
        mouseDownPoint.y = Input.mousePosition.y;
        localMouseDown = new Vector3(transform.position.x - Input.mousePosition.x, transform.position.y - Input.mousePosition.y, 0);
        scaleDown = rt.sizeDelta.x;
    }
    public void up_tl()
    {
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }
        sticky = true;
        main.suspendPanForRadarDrag = false;
        mouseUpPoint.x = Input.mousePosition.x;
        mouseUpPoint.y = Input.mousePosition.y;

        dragger.transform.localPosition = new Vector3(-rt.rect.width / 2f, rt.rect.height / 2f, 0);
        scaleUp = rt.sizeDelta.x;
        // The ratio of new to old width keeps target positions proportional; going from 350 to 700
        // doubles scaler.
        float scale = scaleUp / scaleDown;
        scaler = scaler * scale;

        //keep targets from "leaking" at small radar size
        for (int i = 0; i < numPlanes; i++)
        {
            RectTransform temprt = (RectTransform)targetList[i].transform;
            // Below width 350, targets are sized to width / 3.5, so 280 gives 80. At 350 or more
            // they stay at 100, the value width / 3.5 gives at 350.
            if (rt.sizeDelta.x < 350)
            {
                temprt.sizeDelta = new Vector2(rt.sizeDelta.x / 3.5f, rt.sizeDelta.y / 3.5f);
            }
            else { temprt.sizeDelta = new Vector2(100f, 100f); }
            
        }
    }

}

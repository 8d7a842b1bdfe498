/*
 * Turns mouse clicks into aircraft selection: a left-click tap opens the panel in Main for the
 * aircraft drawn nearest the release point, within a radius that grows as the camera gets closer,
 * and a right click toggles that aircraft's tag. A bottom-right strip instead opens the aircraft
 * that started waiting at the gate earliest. Radar selection goes through radarSetsActivePlane and
 * openAircraftPanel; while Main reports a radar-opened panel, clicks only close it unless
 * recentlyOpenedRemotely is set. activePlane persists between clicks and is the starting candidate
 * for each nearest search.
 */
using UnityEngine;
using UnityEngine.UI;

public class clickScript : MonoBehaviour
{
    Main main;
    /// <summary>
    /// Filled from main.activeAirport on the first click and not refreshed after that.
    /// </summary>
    AirportScript activeAirport;
    public GameObject activePlane;
    /// <summary>
    /// Only x and y are set, so the z stays zero.
    /// </summary>
    private Vector3 mouseDownPoint;
    private Vector3 mouseUpPoint;
    private Vector3 screenPosActivePlane;
    /// <summary>
    /// While true, clicks never close the aircraft panel.
    /// </summary>
    public bool recentlyOpenedRemotely = false;

    void Start()
    {
        main = GameObject.Find("main").GetComponent<Main>();
    }

    /// <summary>
    /// Indexes aircraftList, so a caller passing an index from another list relies on both lists
    /// sharing order.
    /// </summary>
    public void radarSetsActivePlane(int aircraftNumber)
    {
        activePlane = main.activeAirport.aircraftList[aircraftNumber];
    }

    public void openAircraftPanel()
    {
        // Opens at fixed screen coordinates (400, 600) rather than at a click point.
        main.openAircraftPanel(activePlane, true, 400f, 600f);
    }
    void Update()
    {
        /////// Disable Click to Open Panel IF OPENED REMOTELY Check
        if (Input.GetMouseButtonUp(0)
               && main.openedPanelByRadar == true
               && main.panelIsOpen == true
               && recentlyOpenedRemotely == false)
        {
            main.closeAircraftPanel();
            return;
        }
        // Any other input is ignored while the panel stays open by radar.
        if (main.openedPanelByRadar == true)
        {
            return;
        }
        if (main.settingsWindowActive == true ||
        main.cameraDrawerActive == true)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Presses in the left strip (x under 40, y under 300) or the bottom 40 pixels do not
            // record a start point.
            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }
            if (Input.mousePosition.y < 40f)
            {
                return;
            }
            mouseDownPoint.x = Input.mousePosition.x;
            mouseDownPoint.y = Input.mousePosition.y;
        }
        if (Input.GetMouseButtonUp(0))
        {
            /////// Disable Click to Open Panel IF OPENED REMOTELY
            if (main.openedPanelByRadar == true
            && main.panelIsOpen == true
            && recentlyOpenedRemotely == false)
            {
                main.closeAircraftPanel();
                return;
            }

            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }
            mouseUpPoint.x = Input.mousePosition.x;
            mouseUpPoint.y = Input.mousePosition.y;
            // bottom right touch area opens the aircraft that has waited longest to request taxi.
            float waitingTime = 999999f;
            // On a 1920x1080 screen the strip is x from 1440 to 1920 and y below 75.6, and it is
            // active only with the control room off.
            if (mouseUpPoint.x > 0.75f * Screen.width && mouseUpPoint.x < 1.0f * Screen.width
            && mouseUpPoint.y > 0.0f * Screen.height && mouseUpPoint.y < 0.07f * Screen.height
            && Main.controlRoom == ControlRoom.off)
            {
                // pick the aircraft waiting longest at the gate.
                for (int i = 0; i < main.activeAirport.aircraftScriptList.Count; i++)
                {
                    // The smallest start time, beginning from 999999, picks the earliest waiting
                    // taxi requester.
                    if (main.activeAirport.aircraftScriptList[i].flightPhase == FlightPhase.requestingTaxi
                    && main.activeAirport.aircraftScriptList[i].timeStartedWaitingAtGate < waitingTime)
                    {
                        waitingTime = main.activeAirport.aircraftScriptList[i].timeStartedWaitingAtGate;
                        radarSetsActivePlane(i);
                    }
                }
                // When no requester was found, activePlane may still be an earlier pick, so it
                // opens only if that aircraft is requesting taxi; otherwise the normal tap
                // handling below runs.
                if (activePlane != null && activePlane.GetComponent<Aircraft>().flightPhase == FlightPhase.requestingTaxi)
                {
                    main.openAircraftPanel(activePlane, true, mouseUpPoint.x, mouseUpPoint.y);
                    return;
                }
            }

            // A release more than 5 pixels from the press on either axis counts as a drag and
            // selects nothing.
            if (Mathf.Abs(mouseDownPoint.x - mouseUpPoint.x) > 5f ||
            Mathf.Abs(mouseDownPoint.y - mouseUpPoint.y) > 5f)
            { // give leeway for no mouse movement...
                return;
            }




            // A tap while the panel is open only closes it, without picking a new aircraft.
            if (main.panelIsOpen && recentlyOpenedRemotely == false)
            {
                main.closeAircraftPanel();
                return;
            }
            // open panel below click radius
            if (activeAirport == null)
            {
                activeAirport = main.activeAirport;
            }
            // Only active aircraft in front of the camera compete; the -9999 sentinel lets the
            // first one win when nothing is selected, and the <= lets later aircraft win ties.
            for (int i = 0; i < activeAirport.aircraftList.Count; i++)
            {
                if (activeAirport.aircraftList[i].activeSelf)
                {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(activeAirport.aircraftList[i].transform.position);
                    // restrict to planes in front of camera
                    if (screenPos.z < 0)
                    {
                        continue;
                    }
                    if (!activePlane)
                    {
                        screenPosActivePlane = new Vector3(-9999f, -9999f, -9999f);
                    }
                    else
                    {
                        screenPosActivePlane = Camera.main.WorldToScreenPoint(activePlane.transform.position);
                    }
                    if (distance(screenPos, mouseUpPoint) <= distance(screenPosActivePlane, mouseUpPoint))
                    {
                        activePlane = activeAirport.aircraftList[i];
                        screenPosActivePlane = screenPos;
                    }
                }
            }
            if (!activePlane)
            {
                return;
            }
            // Far away (over 470) the radius is 70; at distance 360 it is 70 + 110 / 2.2 = 120; at
            // 125 it is 70 + 345 / 1.1 ≈ 383.6; a field of view under 20 multiplies it by 1.3, 1.6
            // or 2 per band.
            float cameraDistance = Vector3.Distance(Camera.main.transform.position, activePlane.transform.position);
            float radiusAdjustment = 1f;
            if (GameManager.forMobile)
            {
                radiusAdjustment = 1.5f;
            }
            float radius = 0f;


            // activation radius adjusted for aircraft zoom
            if (cameraDistance > 470f)
            {
                radius = 70f;
                if (Camera.main.fieldOfView < 20f)
                {
                    radius *= 1.3f;
                }
            }
            else if (cameraDistance > 235f)
            {
                radius = 70f + ((470f - cameraDistance) / 2.2f);
                if (Camera.main.fieldOfView < 20f)
                {
                    radius *= 1.6f;
                }
            }
            else
            {
                radius = 70f + ((470f - cameraDistance) / 1.1f);
                if (Camera.main.fieldOfView < 20f)
                {
                    radius *= 2f;
                }
            }
            // Mobile scales the radius by 1.5, and every platform by
            // GameManager.screenResAdjustment.
            if (distance(screenPosActivePlane, mouseUpPoint) < radiusAdjustment * radius * GameManager.screenResAdjustment)
            {
                main.openAircraftPanel(activePlane, true, mouseUpPoint.x, mouseUpPoint.y);
            }
            else
            {
                if (recentlyOpenedRemotely == false)
                {
                    main.closeAircraftPanel();
                }
            }
        }
        // Right click uses the same nearest search without the drag check, the behind-camera
        // filter, or the field-of-view, mobile and screen-resolution scaling.
        if (Input.GetMouseButtonUp(1)) // right Mouse Button
        {
            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }
            mouseUpPoint.x = Input.mousePosition.x;
            mouseUpPoint.y = Input.mousePosition.y;
            // open panel below click radius
            if (activeAirport == null)
            {
                activeAirport = main.activeAirport;
            }
            for (int i = 0; i < activeAirport.aircraftList.Count; i++)
            {
                if (activeAirport.aircraftList[i].activeSelf)
                {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(activeAirport.aircraftList[i].transform.position);
                    if (!activePlane)
                    {
                        screenPosActivePlane = new Vector3(-9999f, -9999f, -9999f);
                    }
                    else
                    {
                        screenPosActivePlane = Camera.main.WorldToScreenPoint(activePlane.transform.position);
                    }
                    if (distance(screenPos, mouseUpPoint) <= distance(screenPosActivePlane, mouseUpPoint))
                    {
                        activePlane = activeAirport.aircraftList[i];
                        screenPosActivePlane = screenPos;
                    }
                }
            }
            if (!activePlane)
            {
                return;
            }
            float cameraDistance = Vector3.Distance(Camera.main.transform.position, activePlane.transform.position);
            float radius = 0f;

            // activation radius adjusted for aircraft zoom
            if (cameraDistance > 470f)
            {
                radius = 70f;
            }
            else if (cameraDistance > 235f)
            {
                radius = 70f + ((470f - cameraDistance) / 2.2f);
            }
            else
            {
                radius = 70f + ((470f - cameraDistance) / 1.1f);
            }
            if (distance(screenPosActivePlane, mouseUpPoint) < radius)
            {
                activePlane.GetComponent<Aircraft>().toggleTag();
            }
        }
    }
    /// <summary>
    /// Flat screen distance that ignores depth: an offset of (3, 4) gives 5.
    /// </summary>
    float distance(Vector3 scrnPos, Vector3 clcPoint)
    {
        float x = scrnPos.x - clcPoint.x;
        float y = scrnPos.y - clcPoint.y;
        return Mathf.Sqrt((x * x) + (y * y));
    }
}

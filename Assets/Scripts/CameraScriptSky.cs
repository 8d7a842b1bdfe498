/*
 * Turns mouse drags, touches, a virtual joystick, the scroll wheel and the keyboard into camera
 * rotation, movement and field-of-view zoom, and toggles a full-screen mode that hides the UI
 * panels. Update runs one fixed chain each frame: touch count and joystick set noPan, then drag
 * rotation, scroll zoom and shift tracking, then droneAction, panWithKeyboard and toggleFullScreen
 * in that order. The early returns for a disabled camera or an open settings window or camera
 * drawer skip everything after them, including the keyboard and full-screen handling. Settings
 * come from static GameManager flags and pan suspension from flags on Main.
 */
using UnityEngine;

public class CameraScriptSky : MonoBehaviour
{
    /// <summary>
    /// Mouse position at the previous frame of a drag; each frame's rotation comes from the
    /// difference to it.
    /// </summary>
    Vector3 lastPosition;
    private Camera cam;
    private Main main;
    /// <summary>
    /// Sign multiplier, +1 or -1, applied to drag rotation so the swipe direction setting can
    /// invert it.
    /// </summary>
    private float rotationValue;
    /// <summary>
    /// Chooses between droneAction (shift held) and panWithKeyboard (shift released); only one of
    /// them acts in a frame.
    /// </summary>
    public bool shiftKeyIsDown;
    /// <summary>
    /// True while two or more touches are down or the joystick is deflected; blocks starting or
    /// continuing a drag rotation.
    /// </summary>
    public bool noPan;
    public AirportScript airportScript;

    // --- Max distance from start ---
    private Vector3 initialPosition;
    /// <summary>
    /// Radius drawn around initialPosition by the selection gizmo.
    /// </summary>
    public float maxDistanceFromStart = 25000f;
    private float mouseSensitivity = 0.35f;

    // --- Sticky drag variables (for testing) ---
    private const float StickyThresholdPixels = 50f;
    /// <summary>
    /// Compared against sqrMagnitude so no square root is needed: 50 pixels gives 2500.
    /// </summary>
    private readonly float stickyThresholdSqr = StickyThresholdPixels * StickyThresholdPixels;
    /// <summary>
    /// Whether the current press has begun rotating; cleared on button release.
    /// </summary>
    private bool isPanningThisDrag;
    private Vector3 mouseDownPosition;
    // ------------------------------------------

    void Start()
    {
        cam = transform.GetComponent<Camera>();
        // Requires a scene object named "main" carrying a Main component.
        main = GameObject.Find("main").GetComponent<Main>();
        if (GameManager.swipeDirection == SwipeDirection.normal)
        {
            rotationValue = 1f;
        }
        else
        {
            rotationValue = -1f;
        }
        if (GameManager.forMobile)
        {
            mouseSensitivity = 0.1f;
        }
        else
        {
            mouseSensitivity = 0.35f;
        }
        // Captured once at start as the centre of the gizmo sphere.
        initialPosition = transform.position;
    }

    /// <summary>
    /// Re-read on every mouse press so a changed swipe setting applies from the next drag.
    /// </summary>
    public void resetSwipeDirection()
    {
        if (GameManager.swipeDirection == SwipeDirection.normal)
        {
            rotationValue = 1f;
        }
        else
        {
            rotationValue = -1f;
        }
    }

    /// <summary>
    /// Each press of x flips GameManager.fullScreenOn; the static latch blocks another flip until
    /// the key-up branch clears it. The airport is fetched lazily from main.activeAirport.
    /// </summary>
    public void toggleFullScreen()
    {
        // 'x' key will toggle full screen
        GameObject uiAllPanels = GameObject.Find("UI/Panels");
        if (airportScript == null)
        {
            airportScript = main.activeAirport;
        }
        if (Input.GetKeyDown("x") && GameManager.togglingFullScreenButton == false)
        {
            GameManager.togglingFullScreenButton = true;
            GameManager.fullScreenOn = !GameManager.fullScreenOn;
            if (GameManager.fullScreenOn)
            {
                airportScript.suspendTags();
                // hide panels
                Vector3 pos = uiAllPanels.transform.position;
                // Hiding and showing shift by the same 6000 units, so the panels return exactly to
                // where they were.
                pos.x -= 6000f;
                uiAllPanels.transform.position = pos;
            }
            else
            {
                airportScript.unsuspendTags();
                // unhide panels
                Vector3 pos = uiAllPanels.transform.position;
                pos.x += 6000f;
                uiAllPanels.transform.position = pos;
            }
        }
        if (Input.GetKeyUp("x"))
        {
            GameManager.togglingFullScreenButton = false;
        }
    }

    void Update()
    {
        // Prevent panning when using two fingers.
        if (Input.touchCount > 1)
        {
            // With exactly one touch neither branch runs and the previous value stays.
            noPan = true;
        }
        if (Input.touchCount < 1)
        {
            noPan = false;
        }
        /// JOYSTICK PAN
        float moveSpeed = 1300.0f;
        // Axis values times 1300 units per second times frame time: full deflection at 60 fps
        // moves about 21.7 units per frame.
        float translationY = UltimateJoystick.GetVerticalAxis("DroneControl") * moveSpeed * Time.deltaTime;
        float translationX = UltimateJoystick.GetHorizontalAxis("DroneControl") * moveSpeed * Time.deltaTime;
        // Move along the object's x and z axes
        transform.Translate(translationX, 0, translationY);
        // Dead zone of 0.02; noPan is cleared only when no touch is down, so a two-finger gesture
        // keeps it set.
        if (Mathf.Abs(UltimateJoystick.GetVerticalAxis("DroneControl")) > 0.02f || Mathf.Abs(UltimateJoystick.GetHorizontalAxis("DroneControl")) > 0.02f)
        {
            noPan = true;
        }
        else if (Input.touchCount < 1)
        {
            noPan = false;
        }

        // Joystick movement above still happens while this camera is disabled.
        if (!cam.enabled)
        {
            return;
        }
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (noPan)
            {
                return;
            }
            if (main.suspendPanForRadarDrag)
            {
                return;
            }
            lastPosition = Input.mousePosition;
            // Fixed anchor for the sticky threshold, unlike lastPosition which moves every frame.
            mouseDownPosition = lastPosition;
            // In sticky mode, don't start panning immediately.
            isPanningThisDrag = !GameManager.stickyPanForTesting;
            resetSwipeDirection();
        }

        if (Input.GetMouseButton(0))
        {
            if (noPan)
            {
                return;
            }
            if (main.suspendPanForRadarDrag)
            {
                return;
            }
            // Sticky drag logic for testing: wait until movement exceeds threshold.
            if (GameManager.stickyPanForTesting && !isPanningThisDrag)
            {
                // Example: a move of (30, 40) pixels gives 2500, which meets the threshold and
                // starts rotation.
                Vector3 diff = Input.mousePosition - mouseDownPosition;
                if (diff.sqrMagnitude >= stickyThresholdSqr)
                {
                    isPanningThisDrag = true;
                    // Reset lastPosition so that the current position is used as the starting point.
                    lastPosition = Input.mousePosition;
                }
                else
                {
                    // Not enough movement; skip panning this frame.
                    return;
                }
            }
            // If not panning this drag, skip.
            if (!isPanningThisDrag)
            {
                return;
            }

            Vector3 delta = Input.mousePosition - lastPosition;
            // update mouse sensitivity to match zoom level
            if (GameManager.forMobile)
            {
                // Sensitivity scales with field of view relative to 40 degrees: on desktop a
                // 20-degree view gives 0.175 and 65 gives 0.56875, capped at 0.35 below; on mobile
                // the largest is 0.1625, so the cap never applies.
                mouseSensitivity = (0.1f) * (Camera.main.fieldOfView / 40f);
            }
            else
            {
                mouseSensitivity = (0.35f) * (Camera.main.fieldOfView / 40f);
            }
            if (mouseSensitivity > 0.35f)
            {
                mouseSensitivity = 0.35f; // max out
            }

            // update cam position.
            transform.Rotate(0, -rotationValue * (delta.x * mouseSensitivity), 0, Space.World);
            transform.Rotate(rotationValue * (delta.y * mouseSensitivity), 0, 0);

            // Moving the reference each frame makes delta incremental rather than cumulative since
            // the press.
            lastPosition = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isPanningThisDrag = false;
        }

        // slower zoom on mobile
        float zoomSpeed = 1f;
        if (GameManager.forMobile)
        {
            zoomSpeed = 0.1f;
        }

        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll != 0.0f)
        {
            Vector3 dir = (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane)) - Camera.main.transform.position).normalized;
            // A scroll of 0.1 narrows the view by 2 degrees on desktop and 0.2 on mobile; the
            // clamp keeps it within 15 to 65.
            Camera.main.fieldOfView -= scroll * 20.0f * zoomSpeed;
            Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 15f, 65f);
            // Only zooming in turns the camera, 3% of the way toward the point under the cursor
            // per scrolled frame.
            if (scroll > 0f)
            {
                Quaternion targetRot = Quaternion.LookRotation(dir);
                Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, targetRot, 0.03f);
            }
        }
        // if either shift key is down, activate drone controls.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            shiftKeyIsDown = true;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            shiftKeyIsDown = false;
        }
        if (Input.GetKeyDown(KeyCode.RightShift))
        {
            shiftKeyIsDown = true;
        }
        else if (Input.GetKeyUp(KeyCode.RightShift))
        {
            shiftKeyIsDown = false;
        }
        // Movement and rotation run before the full-screen check in every frame that reaches here.
        droneAction();
        panWithKeyboard();
        toggleFullScreen();
    }

    /// <summary>
    /// Moves 10 units per frame along the camera's own axes, not scaled by frame time, then keeps
    /// height at or above 10.
    /// </summary>
    public void droneAction()
    {
        if (shiftKeyIsDown == false)
        { // must be holding shift key to use forward/backward/left/right controls to prevent conflicts with rest of controls
            return;
        }
        if (Input.GetKey("w"))
        {
            transform.position += transform.forward * 10f;
        }
        if (Input.GetKey("s"))
        {
            transform.position += (-transform.forward) * 10f;
        }
        if (Input.GetKey("a"))
        {
            transform.position += (-transform.right) * 10f;
        }
        if (Input.GetKey("d"))
        {
            transform.position += transform.right * 10f;
        }
        if (transform.position.y < 10f)
        {
            transform.position = new Vector3(transform.position.x, 10f, gameObject.transform.position.z);
        }
    }

    /// <summary>
    /// Keyboard rotation: w/up and s/down pitch by 1 degree per frame, a/left and d/right yaw by 2
    /// degrees about world up. It does nothing while the parent's local roll is between 2 and 358
    /// degrees (other than exactly 180), e.g. 5 or 300 blocks it while 1 or 359 allows it; a parent
    /// transform is required.
    /// </summary>
    public void panWithKeyboard()
    {
        if (shiftKeyIsDown == true)
        {
            return;
        }
        // Eliminate instances of locking.
        if (transform.parent.transform.localEulerAngles.z > 2f &&
            transform.parent.transform.localEulerAngles.z < 180f)
        {
            return;
        }
        if (transform.parent.transform.localEulerAngles.z < 358f &&
            transform.parent.transform.localEulerAngles.z > 180f)
        {
            return;
        }
        if (Input.GetKey("w") || Input.GetKey("up"))
        {
            transform.Rotate(-1f, 0, 0, Space.Self);
        }
        if (Input.GetKey("s") || Input.GetKey("down"))
        {
            transform.Rotate(1f, 0, 0, Space.Self);
        }
        if (Input.GetKey("a") || Input.GetKey("left"))
        {
            transform.Rotate(0, -2f, 0, Space.World);
        }
        if (Input.GetKey("d") || Input.GetKey("right"))
        {
            transform.Rotate(0, 2f, 0, Space.World);
        }
        // Eliminate subsequent instances of locking.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f);
        // Roll is zeroed in both local and world angles so no tilt builds up from the combined
        // rotations.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
    }
    
/// <summary>
/// Draws only in the editor while this object is selected.
/// </summary>
private void OnDrawGizmosSelected()
{
    Gizmos.color = Color.cyan;
    Gizmos.DrawWireSphere(initialPosition, maxDistanceFromStart);
}
}

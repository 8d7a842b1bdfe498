/*
 * A perspective camera controller that turns the camera rather than moving it. Mouse or
 * single-touch drag yaws the camera about world up and pitches it about its own x axis. Scroll
 * changes the field of view, WASD or arrow keys rotate in fixed steps, and the X key toggles a
 * full-screen mode. Update skips everything while the camera is disabled or main's settings window
 * or camera drawer is open. Drag and key rotation also pause while the parent is rolled more than
 * 2 degrees, and roll is reset to 0 after each rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript : MonoBehaviour
{
	private Vector3 lastPosition;

	private float mouseSensitivity = 0.35f;

	private Camera cam;

	private Main main;

	/// <summary>
	/// Set to +1 or -1 from GameManager.swipeDirection to invert drag; resetSwipeDirection re-reads
	/// the setting.
	/// </summary>
	private float rotationValue;

	public bool shiftKeyIsDown;

	public bool noPan;

	public AirportScript airportScript;

	private void Start()
	{
		cam = transform.GetComponent<Camera>();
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
	}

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

	private void Update()
	{
		// Two or more touches block panning until every touch is lifted, so going from two fingers
		// to one does not jump the view.
		if (UnityEngine.Input.touchCount > 1)
		{
			noPan = true;
		}
		if (UnityEngine.Input.touchCount < 1)
		{
			noPan = false;
		}
		if (!cam.enabled || main.settingsWindowActive || main.cameraDrawerActive)
		{
			return;
		}
		// Capturing the press point makes the first drag frame's delta start at zero; the press
		// also clears airportScript.newbie_pan.
		if (Input.GetMouseButtonDown(0))
		{
			lastPosition = Input.mousePosition;
			airportScript.newbie_pan = false;
		}
		if (Input.GetMouseButton(0))
		{
			// Parent roll counts as level only within 2 degrees of 0 or 360. Returning here skips
			// the rest of Update, including zoom, shift and keys, and leaves lastPosition stale.
			if (noPan || main.suspendPanForRadarDrag || (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f) || (transform.parent.transform.localEulerAngles.z > 2f && transform.parent.transform.localEulerAngles.z < 180f) || (transform.parent.transform.localEulerAngles.z < 358f && transform.parent.transform.localEulerAngles.z > 180f))
			{
				return;
			}
			Vector3 delta = Input.mousePosition - lastPosition;
			if (GameManager.forMobile)
			{
				// Sensitivity scales with the field of view and is capped at 0.35, so zooming in
				// slows rotation: desktop at FOV 20 gives 0.175, and at FOV 60 the 0.525 is capped
				// to 0.35.
				mouseSensitivity = 0.1f * (Camera.main.fieldOfView / 40f);
			}
			else
			{
				mouseSensitivity = 0.35f * (Camera.main.fieldOfView / 40f);
			}
			if (mouseSensitivity > 0.35f)
			{
				mouseSensitivity = 0.35f;
			}
			// Yaw in world space and pitch in local space keep a horizontal drag from adding roll.
			transform.Rotate(0f, (0f - rotationValue) * (delta.x * mouseSensitivity), 0f, Space.World);
			transform.Rotate(rotationValue * (delta.y * mouseSensitivity), 0f, 0f, Space.Self);
			// eulerAngles.x runs 0..360, so these two checks hold pitch between 350 (-10) and 42
			// degrees.
			if (transform.eulerAngles.x > 42f && transform.eulerAngles.x < 180f)
			{
				transform.localEulerAngles = new Vector3(42f, transform.localEulerAngles.y, transform.localEulerAngles.z);
			}
			if (transform.eulerAngles.x < 350f && transform.eulerAngles.x > 180f)
			{
				transform.localEulerAngles = new Vector3(350f, transform.localEulerAngles.y, transform.localEulerAngles.z);
			}
			lastPosition = Input.mousePosition;
			// Drag rotations can leave a small roll, so it is zeroed in both local and world
			// angles.
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
		}
		// Field of view drops by scroll·20·zoomSpeed and is clamped to 15..65; desktop scroll 0.1
		// narrows it by 2 degrees.
		float zoomSpeed = ((!GameManager.forMobile) ? 1f : 0.1f);
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		if (scroll != 0f)
		{
			// The ray under the pointer is taken before the FOV change; each zoom-in then turns 3%
			// toward it, so repeated zooms drift toward the pointer.
			Vector3 dir = (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane)) - Camera.main.transform.position).normalized;
			Camera.main.fieldOfView -= scroll * 20f * zoomSpeed;
			Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 15f, 65f);
			if (scroll > 0f)
			{
				Quaternion targetRot = Quaternion.LookRotation(dir, Vector3.up);
				Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, targetRot, 0.03f);
			}
		}
		// Either shift key sets the flag, and releasing either one clears it even if the other is
		// still held. While it is set, panWithKeyboard does nothing.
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
		panWithKeyboard();
		toggleFullScreen();
	}

	public void toggleFullScreen()
	{
		// The panel group is looked up every frame, and airportScript is filled lazily from
		// main.activeAirport.
		GameObject uiAllPanels = GameObject.Find("UI/Panels");
		if (airportScript == null)
		{
			airportScript = main.activeAirport;
		}
		// The static latch makes a held X toggle once until key up. Entering full screen moves the
		// panels 6000 left and leaving moves them back, so the two moves must stay paired.
		if (Input.GetKeyDown("x") && !GameManager.togglingFullScreenButton)
		{
			GameManager.togglingFullScreenButton = true;
			GameManager.fullScreenOn = !GameManager.fullScreenOn;
			if (GameManager.fullScreenOn)
			{
				airportScript.suspendTags();
				Vector3 pos = uiAllPanels.transform.position;
				pos.x -= 6000f;
				uiAllPanels.transform.position = pos;
			}
			else
			{
				airportScript.unsuspendTags();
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

	public void panWithKeyboard()
	{
		if (!shiftKeyIsDown && (!(transform.parent.transform.localEulerAngles.z > 2f) || !(transform.parent.transform.localEulerAngles.z < 180f)) && (!(transform.parent.transform.localEulerAngles.z < 358f) || !(transform.parent.transform.localEulerAngles.z > 180f)))
		{
			if (Input.GetKey("w") || Input.GetKey("up"))
			{
				// Steps are per frame and not scaled by time; pitch is clamped to 350..21 after
				// each key. S/down only acts when main.aircraftWithOpenPanel is null.
				transform.Rotate(-1f, 0f, 0f, Space.Self);
				if (transform.eulerAngles.x > 21f && transform.eulerAngles.x < 180f)
				{
					transform.localEulerAngles = new Vector3(21f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
				if (transform.eulerAngles.x < 350f && transform.eulerAngles.x > 180f)
				{
					transform.localEulerAngles = new Vector3(350f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			}
			if ((Input.GetKey("s") || Input.GetKey("down")) && main.aircraftWithOpenPanel == null)
			{
				transform.Rotate(1f, 0f, 0f, Space.Self);
				if (transform.eulerAngles.x > 21f && transform.eulerAngles.x < 180f)
				{
					transform.localEulerAngles = new Vector3(21f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
				if (transform.eulerAngles.x < 350f && transform.eulerAngles.x > 180f)
				{
					transform.localEulerAngles = new Vector3(350f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			}
			if (Input.GetKey("a") || Input.GetKey("left"))
			{
				transform.Rotate(0f, -2f, 0f, Space.World);
				if (transform.eulerAngles.x > 21f && transform.eulerAngles.x < 180f)
				{
					transform.localEulerAngles = new Vector3(21f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
				if (transform.eulerAngles.x < 350f && transform.eulerAngles.x > 180f)
				{
					transform.localEulerAngles = new Vector3(350f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			}
			if (Input.GetKey("d") || Input.GetKey("right"))
			{
				transform.Rotate(0f, 2f, 0f, Space.World);
				if (transform.eulerAngles.x > 21f && transform.eulerAngles.x < 180f)
				{
					transform.localEulerAngles = new Vector3(21f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
				if (transform.eulerAngles.x < 350f && transform.eulerAngles.x > 180f)
				{
					transform.localEulerAngles = new Vector3(350f, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			}
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
		}
	}
}

/*
 * A camera controller that moves the camera instead of turning it for pointer input. Drag
 * translates it on x/z, scroll changes orthographicSize and pulls the view toward the pointer, and
 * shift with WASD flies it along its own axes. Without shift, WASD or arrows rotate it, and X
 * toggles full screen as in the perspective controller. After every frame's moves, the position is
 * pulled back inside a sphere of radius maxDistanceFromStart around the Start position. The same
 * camera-enabled, settings-window, drawer, multi-touch and radar-drag flags gate input.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript2D : MonoBehaviour
{
	private Vector3 lastPosition;

	private float mouseSensitivity = 0.5f;

	private Camera cam;

	private Main main;

	private float rotationValue;

	public bool shiftKeyIsDown;

	public bool noPan;

	public AirportScript airportScript;

	public float maxDistanceFromStart = 3000f;

	/// <summary>
	/// Captured once in Start, so the distance limit is measured from where the camera began.
	/// </summary>
	private Vector3 initialPosition;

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
		initialPosition = base.transform.position;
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

	public void toggleFullScreen()
	{
		GameObject uiAllPanels = GameObject.Find("UI/Panels");
		if (airportScript == null)
		{
			airportScript = main.activeAirport;
		}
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

	private void Update()
	{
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
		if (Input.GetMouseButtonDown(0))
		{
			// The same skip test runs on press and on hold; a skipped press leaves lastPosition at
			// the previous drag's end. Each press also re-reads the swipe setting.
			if (noPan || main.suspendPanForRadarDrag || (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f))
			{
				return;
			}
			lastPosition = Input.mousePosition;
			resetSwipeDirection();
		}
		if (Input.GetMouseButton(0))
		{
			if (noPan || main.suspendPanForRadarDrag || (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f))
			{
				return;
			}
			Vector3 delta = Input.mousePosition - lastPosition;
			if (GameManager.forMobile)
			{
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
			// Delta is scaled by sensitivity·-20 so the scene follows the pointer. On desktop at
			// FOV 40, a 10 px drag right moves x by 10·0.35·-20 = -70.
			transform.position += new Vector3(delta.x * mouseSensitivity * -20f, 0f, delta.y * mouseSensitivity * -20f);
			lastPosition = Input.mousePosition;
		}
		// Size shrinks by scroll·100 within 500..6000. Only when zooming in, the camera shifts by
		// the world-point difference under the pointer so that point stays fixed.
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		if (scroll != 0f)
		{
			Vector3 pointBefore = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.nearClipPlane));
			float newSize = Camera.main.orthographicSize - scroll * 100f;
			Camera.main.orthographicSize = Mathf.Clamp(newSize, 500f, 6000f);
			Vector3 pointAfter = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.nearClipPlane));
			Vector3 zoomShift = pointBefore - pointAfter;
			if (scroll > 0f)
			{
				transform.position += zoomShift;
			}
		}
		// Keeps the field of view, which sets drag sensitivity, within 15..65.
		if (Camera.main.fieldOfView > 65f)
		{
			Camera.main.fieldOfView = 65f;
		}
		else if (Camera.main.fieldOfView < 15f)
		{
			Camera.main.fieldOfView = 15f;
		}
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
		// The distance clamp runs after drone, key and full-screen handling, so it covers this
		// frame's moves. Early returns above skip it. An offset of (3000,0,4000) has length 5000
		// and is cut to (1800,0,2400) with the default 3000.
		droneAction();
		panWithKeyboard();
		toggleFullScreen();
		Vector3 offsetFromStart = transform.position - initialPosition;
		if (offsetFromStart.magnitude > maxDistanceFromStart)
		{
			transform.position = initialPosition + offsetFromStart.normalized * maxDistanceFromStart;
		}
	}

	public void droneAction()
	{
		// With shift held, each key moves 10 units per frame along the camera's forward or right
		// axis, then y is floored at 10.
		if (!shiftKeyIsDown)
		{
			return;
		}
		if (Input.GetKey("w"))
		{
			transform.position += transform.forward * 10f;
		}
		if (Input.GetKey("s"))
		{
			transform.position += -transform.forward * 10f;
		}
		if (Input.GetKey("a"))
		{
			transform.position -= transform.right * 10f;
		}
		if (Input.GetKey("d"))
		{
			transform.position += transform.right * 10f;
		}
		if (transform.position.y < 10f)
		{
			transform.position = new Vector3(transform.position.x, 10f, base.gameObject.transform.position.z);
		}
	}

	public void panWithKeyboard()
	{
		// Shift must be up and the parent's roll within 2 degrees of level. Unlike the perspective
		// controller, pitch here is not clamped.
		if (!shiftKeyIsDown && (!(transform.parent.transform.localEulerAngles.z > 2f) || !(transform.parent.transform.localEulerAngles.z < 180f)) && (!(transform.parent.transform.localEulerAngles.z < 358f) || !(transform.parent.transform.localEulerAngles.z > 180f)))
		{
			if (Input.GetKey("w") || Input.GetKey("up"))
			{
				transform.Rotate(-1f, 0f, 0f, Space.Self);
			}
			if (Input.GetKey("s") || Input.GetKey("down"))
			{
				transform.Rotate(1f, 0f, 0f, Space.Self);
			}
			if (Input.GetKey("a") || Input.GetKey("left"))
			{
				transform.Rotate(0f, -2f, 0f, Space.World);
			}
			if (Input.GetKey("d") || Input.GetKey("right"))
			{
				transform.Rotate(0f, 2f, 0f, Space.World);
			}
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
		}
	}
}

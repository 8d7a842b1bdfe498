/*
 * A screen panel component that is dragged by the pointer or tapped to toggle main.radarSize
 * between Small (200x200) and Large (300x300), saving both in PlayerPrefs. The handlers are meant
 * to run as pointerDown, then OnDrag, then pointerUp. pointerDown sets main.suspendPanForRadarDrag
 * so the camera scripts ignore the same drag, and pointerUp clears it. Input is ignored while the
 * settings window or camera drawer is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjustRadar : MonoBehaviour
{
	private Vector3 mouseDownPoint;

	private Vector3 mouseUpPoint;

	private Main main;

	private Vector3 localMouseDown;

	private RectTransform rt;

	private void Start()
	{
		main = GameObject.Find("main").GetComponent<Main>();
		rt = (RectTransform)transform;
	}

	private void Update()
	{
	}

	public void pointerDown()
	{
		if (main.settingsWindowActive || main.cameraDrawerActive)
		{
			return;
		}
		main.suspendPanForRadarDrag = true;
		mouseDownPoint.x = UnityEngine.Input.mousePosition.x;
		mouseDownPoint.y = UnityEngine.Input.mousePosition.y;
		// Panel position minus pointer position, added back in OnDrag so the panel keeps its grab
		// offset.
		localMouseDown = new UnityEngine.Vector3(transform.position.x - UnityEngine.Input.mousePosition.x, transform.position.y - UnityEngine.Input.mousePosition.y, 0f);
	}

	public void pointerUp()
	{
		if (main.settingsWindowActive || main.cameraDrawerActive)
		{
			return;
		}
		main.suspendPanForRadarDrag = false;
		mouseUpPoint.x = UnityEngine.Input.mousePosition.x;
		mouseUpPoint.y = UnityEngine.Input.mousePosition.y;
		// Release within 10 px of the press on each axis counts as a tap and flips the size;
		// larger moves only save the new position.
		if (Mathf.Abs(mouseDownPoint.x - mouseUpPoint.x) <= 10f && Mathf.Abs(mouseDownPoint.y - mouseUpPoint.y) <= 10f)
		{
			if (main.radarSize == RadarSize.Large)
			{
				main.radarSize = RadarSize.Small;
				rt.sizeDelta = new Vector2(200f, 200f);
				// Size is stored as 0 for Small and 1 for Large.
				PlayerPrefs.SetInt("radarSize", 0);
			}
			else
			{
				main.radarSize = RadarSize.Large;
				rt.sizeDelta = new Vector2(300f, 300f);
				PlayerPrefs.SetInt("radarSize", 1);
			}
		}
		PlayerPrefs.SetFloat("radarX", transform.position.x);
		PlayerPrefs.SetFloat("radarY", transform.position.y);
		PlayerPrefs.SetInt("previousRadarSettingsSaved", 1);
	}

	public void OnDrag()
	{
		// Movement stays frozen until the pointer leaves a 10 px box around the press point.
		if (Mathf.Abs(mouseDownPoint.x - UnityEngine.Input.mousePosition.x) > 10f || Mathf.Abs(mouseDownPoint.y - UnityEngine.Input.mousePosition.y) > 10f)
		{
			transform.position = UnityEngine.Input.mousePosition + new UnityEngine.Vector3(localMouseDown.x, localMouseDown.y);
			MonoBehaviour.print(transform.position.x.ToString() + " " + transform.position.y.ToString());
		}
	}
}

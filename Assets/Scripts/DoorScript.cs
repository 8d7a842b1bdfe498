using UnityEngine;

//On each gate's "PivotArm": swings the jetway arm away from the aircraft (open) and back onto it (closed).
public class DoorScript : MonoBehaviour
{
	public bool open;

	private Vector3 closedAngles;
	private float swing;

	void Awake()
	{
		closedAngles = transform.localEulerAngles;
	}

	public void ChangeDoorState()
	{
		open = !open;
	}

	void Update()
	{
		// Eases by a fraction of the remaining gap each frame, so swing approaches 35 or 0 but
		// never lands exactly.
		swing = Mathf.Lerp(swing, open ? 35f : 0f, 1.5f * Time.deltaTime);
		transform.localEulerAngles = closedAngles + new Vector3(0f, swing, 0f);
	}
}

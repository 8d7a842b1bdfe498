using UnityEngine;

//On each gate: tilts the jetway to the door height of the aircraft at the gate (gateAngle) when closed, and back to level when open.
public class GateHeightScript : MonoBehaviour
{
	public bool open;
	public float gateAngle;

	private Vector3 levelAngles;
	private float tilt;

	void Awake()
	{
		levelAngles = transform.localEulerAngles;
	}

	public void ChangeDoorState()
	{
		open = !open;
	}

	void Update()
	{
		// Eases toward gateAngle while closed and toward level while open; a new gateAngle is
		// picked up mid-swing.
		tilt = Mathf.Lerp(tilt, open ? 0f : gateAngle, 1.5f * Time.deltaTime);
		transform.localEulerAngles = levelAngles + new Vector3(tilt, 0f, 0f);
	}
}

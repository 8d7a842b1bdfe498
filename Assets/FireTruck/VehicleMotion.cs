using UnityEngine;

//A fuel tanker or cargo truck of one gate: drives out to the aircraft while it is parked, and back to its stand before pushback.
public class VehicleMotion : MonoBehaviour {

	private Vector3 homePosition;
	private Vector3 outPosition;
	private Vector3 targetPosition;

	void Awake () {
		homePosition = targetPosition = transform.position;
		// The out spot is fixed at load: 30 units ahead along the stand's facing.
		outPosition = homePosition + transform.forward * 30f;
	}

	public void moveOut(){
		targetPosition = outPosition;
	}

	public void moveBack(){
		targetPosition = homePosition;
	}

	void Update () {
		// Covers a share of the remaining gap each frame, so it slows near the target.
		transform.position = Vector3.Lerp( transform.position, targetPosition, 1.5f * Time.deltaTime );
	}
}

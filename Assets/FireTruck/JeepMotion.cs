using UnityEngine;

//The pushback tug of one gate. Connected, it stays on the nose of its aircraft while the aircraft is pushed back;
//sent away, it drives back to its stand at the gate and parks (the component disables itself until the next aircraft).
public class JeepMotion : MonoBehaviour {

	public Aircraft aircraft;
	public string state = "parked";
	public float targetJeepWheelSpeed;
	public Transform[] wheels = new Transform[0];

	private float jeepWheelSpeed;
	private Vector3 homePosition;
	private Quaternion homeRotation;
	private Aircraft followed;
	private float noseDistance;
	private float headingOffset;

	void Awake () {
		homePosition = transform.position;
		homeRotation = transform.rotation;
	}

	//Back on the stand, ready to be hooked to the aircraft parked at the gate
	public void connectVehicle(){
		transform.position = homePosition;
		transform.rotation = homeRotation;
		// Clearing followed makes the next connected frame measure distance and heading offset
		// afresh, even for the same aircraft.
		followed = null;
	}

	public void sendVehicleAway(){
		state = "away";
		targetJeepWheelSpeed = 300;
	}

	void Update () {
		bool moving = false;

		if( state == "connected" && aircraft != null ){
			if( followed != aircraft ){
				followed = aircraft;
				// Measured on the ground plane only, so a height difference does not change how
				// far ahead of the aircraft origin the tug sits.
				noseDistance = Vector3.Distance( new Vector3(transform.position.x, 0f, transform.position.z), new Vector3(aircraft.transform.position.x, 0f, aircraft.transform.position.z) );
				headingOffset = transform.eulerAngles.y - aircraft.transform.eulerAngles.y;
			}
			Vector3 nose = aircraft.transform.position + aircraft.transform.forward * noseDistance;
			transform.position = new Vector3( nose.x, transform.position.y, nose.z );
			transform.eulerAngles = new Vector3( transform.eulerAngles.x, aircraft.transform.eulerAngles.y + headingOffset, transform.eulerAngles.z );
			moving = aircraft.pushback;

			//the push is over (or the aircraft turns itself out of the gate): leave it
			if( !aircraft.pushback && aircraft.flightPhase != FlightPhase.requestingTaxi ){
				sendVehicleAway();
			}
		}
		else if( state == "away" ){
			float deltaX = homePosition.x - transform.position.x;
			float deltaZ = homePosition.z - transform.position.z;
			float step = Time.deltaTime * 15f;
			// Snaps home once within one frame's step, so it never overshoots; at 60 fps the step
			// is 0.25.
			if( Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ) <= step ){
				transform.position = homePosition;
				transform.rotation = homeRotation;
				state = "parked";
				// Update stops here until something enables the component again.
				enabled = false;
			}else{
				// Atan2(x, z) is the heading measured from +Z; 57.3 converts radians to degrees.
				transform.rotation = Quaternion.Euler( 0f, Mathf.Atan2(deltaX, deltaZ) * 57.3f, 0f );
				transform.Translate( Vector3.forward * step );
				moving = true;
			}
		}

		// Wheel spin eases toward the target at a rate of 2 per second, and back toward zero when
		// not moving.
		jeepWheelSpeed = Mathf.Lerp( jeepWheelSpeed, moving ? targetJeepWheelSpeed : 0f, 2f * Time.deltaTime );
		foreach( Transform wheel in wheels ){
			wheel.Rotate( jeepWheelSpeed * Time.deltaTime, 0f, 0f );
		}
	}
}

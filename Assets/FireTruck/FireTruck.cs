/*
 * Drives a fire truck through standbye, respond, attend, retreat and back to standbye.
 * respondToFire records the aircraft's position and places the truck 800 units abeam of it. Update
 * then drives toward that recorded point, not the live aircraft. On arrival the truck may spray,
 * puts out fire and smoke on timers, ends the aircraft's emergency, retreats and is hidden. The
 * lights alternate every 0.25 s.
 */
using UnityEngine;

public class FireTruck : MonoBehaviour {

	public ParticleSystem spray;
	public FireTruckState fireTruckState;
	public Aircraft aircraft;
	public bool sprayRequired = false;
	public GameObject light_left;
	public GameObject light_right;
	public Vector3 aircraftOrigPos;
	public float aircraftOrigHeading;
	/// <summary>
	/// Multiplies the abeam offset, so 1 and -1 put the truck on opposite sides of the aircraft.
	/// </summary>
	public int directionOfAttack = 1;

	public enum FireTruckState{
		standbye,respond,attend,retreat
	};



	void Start () {

		aircraftOrigPos = new Vector3(0.0f,0.0f,0.0f);
		aircraftOrigHeading = 0f;

		fireTruckState = FireTruckState.standbye;

		light_left.SetActive( false );
		light_right.SetActive( true );
		InvokeRepeating( "toggleLights", 1f, 0.25f );

	}//end Start()


		
	void toggleLights(){

		if( light_left.activeSelf ){
			light_left.SetActive( false );
			light_right.SetActive( true );
		}else{
			light_left.SetActive( true );
			light_right.SetActive( false );
		}

	}//end toggleLights()


	void Update () {
		if( aircraft == null ){
			return;
		}
		if( fireTruckState == FireTruckState.standbye ){
			return;
		}



		// vector formula to figure angle between aircraft fire truck, and aircraft
		float deltaX = aircraftOrigPos.x - this.gameObject.transform.position.x;
		float deltaZ = aircraftOrigPos.z - this.gameObject.transform.position.z;
		float angle = Mathf.Atan2(deltaX,deltaZ) * 57.3f; // result reflects flipped x and y here, to accommodate Unity's 3D y.
		// end vector formula


		switch( fireTruckState ){
			
			case FireTruckState.respond:
				
				this.gameObject.transform.rotation = Quaternion.Euler (0f, angle, 0f);

				// The truck faces the recorded point each frame and moves forward at 40 units per
				// second.
				transform.Translate( Vector3.forward * Time.deltaTime * 40f );

				// Trucks that will spray stop at 200 units and the others at 100; arrivingOnScene
				// changes state, so it runs once.
				if( getDistance() < 200f && sprayRequired ){
					arrivingOnScene();
				}
				if( getDistance() < 100f && !sprayRequired ){
					arrivingOnScene();
				}

				break;
			
			case FireTruckState.attend:

				//vehicle stops.

				break;
			
			
			case FireTruckState.retreat:

				// The truck faces directly away from the scene and leaves at 30 units per second.
				this.gameObject.transform.rotation = Quaternion.Euler (0,angle+180f, 0f );

				transform.Translate( Vector3.forward * Time.deltaTime * 30f );

				break;
			
			
			
		}//end switch( fireTruckState )

	}//end Update()




	public void respondToFire(){

		aircraftOrigPos = aircraft.transform.position;
		aircraftOrigHeading = aircraft.heading;

		// Example: heading 0 gives cos(-90°) = 0 and -sin(-90°) = 1, an offset of (0, 800).
		// Heading 90 gives (800, 0). The y value 3.76 lifts the truck.
		float new_x_towOclock = Mathf.Cos((-90f + aircraftOrigHeading)*Mathf.Deg2Rad) * 800f * (float)directionOfAttack;
		float new_z_towOclock = - Mathf.Sin((-90f + aircraftOrigHeading)*Mathf.Deg2Rad) * 800f * (float)directionOfAttack;
		// fire truck starts 800 metres from the aircraft, abeam of it.

		this.gameObject.transform.position = aircraftOrigPos + new Vector3( new_x_towOclock, 3.76f, new_z_towOclock );

		fireTruckState = FireTruckState.respond;

	}//end respondToFire()




	/// <summary>
	/// After arrival, spraying may start within 3.5 s, the fire goes out at 10 s, the smoke at 20
	/// s, and the truck retreats at 30 s.
	/// </summary>
	public void arrivingOnScene(){

		fireTruckState = FireTruckState.attend;

		startSpraying();

		Invoke( "retreatFromFire", 30f );
		Invoke( "extinguishFire", 10f );
		Invoke( "extinguishSmoke", 20f );

	}




	public void extinguishFire(){
		aircraft.stopCabinFire();
		aircraft.stopEngineFire();
	}

	public void extinguishSmoke(){
		aircraft.stopSmoke();
	}



	/// <summary>
	/// The aircraft's emergency ends here, and the truck is hidden 30 s later.
	/// </summary>
	public void retreatFromFire(){

		fireTruckState = FireTruckState.retreat;

		Invoke( "hideVehicle", 30f );

		aircraft.airportScript.hidePassengers();

		aircraft.stopChutes();

		print ("retreatFromFire");
		aircraft.emergencyOver();

	}





	public void startSpraying(){
		if( sprayRequired ){
			// The float form of Random.Range gives a delay from 0 to 3.5 s, and spraying stops 20
			// s after it starts.
			float randomChance = Random.Range( 0.0f, 3.5f );
			Invoke( "startSprayingAfterDelay", randomChance );
		}
	}


	public void startSprayingAfterDelay(){
		spray.Play();
		Invoke( "stopSpraying", 20f );
	}



	public void stopSpraying(){
		spray.Stop();
	}



	public void hideVehicle(){
		// The truck drops to y = -100 at the same x and z; standbye makes Update stop moving it.
		this.gameObject.transform.position = new Vector3(  this.gameObject.transform.position.x,  -100f,  this.gameObject.transform.position.z  );
		fireTruckState = FireTruckState.standbye;
	}



	/// <summary>
	/// Horizontal distance only; height is ignored.
	/// </summary>
	public float getDistance(){
		float deltaX = aircraftOrigPos.x - this.gameObject.transform.position.x;
		float deltaZ = aircraftOrigPos.z - this.gameObject.transform.position.z;
		return ( Mathf.Sqrt(  deltaX*deltaX + deltaZ*deltaZ  )  );
	}




}//end class FireTruck

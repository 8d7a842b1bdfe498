/*
 * Chooses and runs scripted emergencies for eligible aircraft, one at a time. newFlight counts
 * eligible flights and, on every 30th, 20th or 10th (rate 1, 2 or 3), stores that aircraft and
 * calls emergencyPreSetup. emergencyPreSetup takes the next type from the arrival or departure
 * list by a rotating index. setUpEmergency then sets the emergency flags and, by type, schedules
 * radio calls, notifications, tweets and timed Invoke steps against the stored aircraft. The
 * delayed steps read the shared fields when they fire, so those fields must keep pointing at the
 * same aircraft and texts until its emergency plays out. Start must fill the lists before any
 * selection indexes them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Emergency : MonoBehaviour {

	/// <summary>
	/// Set when a type is chosen and cleared by setUpEmergency; while true, newFlight ignores every
	/// flight.
	/// </summary>
	public bool preSetupInEffect = false;

	/// <summary>
	/// Assigned by init; used for the fire trucks and on-screen notifications.
	/// </summary>
	public KingstonJamaica airport;

	/// <summary>
	/// Every Invoke and coroutine below acts on these fields as they stand when it fires, not on a
	/// captured copy.
	/// </summary>
	public GameObject aircraftGameObject;
	public Aircraft aircraftScript;

	/// <summary>
	/// Chosen in emergencyPreSetup and read by the switch in setUpEmergency.
	/// </summary>
	public EmergencyType emergencyType = EmergencyType.none;
	/// <summary>
	/// Both lists hold nine entries, so valid indexes are 0 to 8; list order sets the rotation
	/// order.
	/// </summary>
	public List<EmergencyType> emergencyList_arrival = new List<EmergencyType>();
	public List<EmergencyType> emergencyList_departure = new List<EmergencyType>();

	/// <summary>
	/// Read by the notification and tweet coroutines after their delays, so the most recent
	/// assignment is what gets shown.
	/// </summary>
	private string emrTweet = "";
	private string emrNotification = "";

	/// <summary>
	/// Passed by pilotCall to transmissionQueue; the second part is the runway or empty.
	/// </summary>
	private string emrTransmission1 = "";
	private string emrTransmission2 = "";

	/// <summary>
	/// Counts only flights that pass the early checks in newFlight, and is reset to 0 once an
	/// emergency is selected.
	/// </summary>
	public int countForRandomEmergency = 0;
	/// <summary>
	/// Copied once at Start; newFlight reads GameManager.emergencyRate directly, so later rate
	/// changes apply there but not to this field.
	/// </summary>
	public int emergencyRate = 0;

	public EmergencyType currentEmergency = EmergencyType.none;
	private int emergencyTypeCounter = 0;

	public void Start(){

		emergencyRate = GameManager.emergencyRate;

		emergencyList_arrival.AddRange( new EmergencyType[] {
			EmergencyType.fuel,
			EmergencyType.crash,
			EmergencyType.cheetah,
			EmergencyType.hydraulic,
			EmergencyType.engine_fire,
			EmergencyType.fire_on_board,
			EmergencyType.medical_issue,
			EmergencyType.engine_failure,
			EmergencyType.runway_excursion
		});

		emergencyList_departure.AddRange( new EmergencyType[] {
			EmergencyType.crash,
			EmergencyType.cheetah,
			EmergencyType.hydraulic,
			EmergencyType.birdstrike,
			EmergencyType.blown_tire,
			EmergencyType.engine_fire,
			EmergencyType.medical_issue,
			EmergencyType.engine_failure,
			EmergencyType.fire_on_board
		});


	}





	public void init( KingstonJamaica apt ){
		airport = apt;

		// A start of 9 is wrapped to 0 on first use, so any of the nine list entries can come
		// first.
		emergencyTypeCounter = Random.Range(1,10);//randomly starts with an emergency type between 1 and 9.
	}





	/// <summary>
	/// Returns without counting when emergencies are off, one is already running, a selection is
	/// pending, or the aircraft type is excluded.
	/// </summary>
	public void newFlight(  GameObject ac, Aircraft acScrpt  ){


		if( GameManager.emergencyRate == 0 ){
			return;
		}

		if( GameManager.emergencyInEffect ){
			return;
		}

		if( preSetupInEffect ){
			return;
		}

		// emergencies are disabled for these aircraft types.
		if(	acScrpt.aircraftType == AircraftType.DH8       ||
			acScrpt.aircraftType == AircraftType.C172F     ||
			acScrpt.aircraftType == AircraftType.CL215F    ||
			acScrpt.aircraftType == AircraftType.DH8C      ||
			acScrpt.aircraftType == AircraftType.DHC2F     ||
			acScrpt.aircraftType == AircraftType.DHC3F     ||
			acScrpt.aircraftType == AircraftType.DHC6F     ||
			acScrpt.aircraftType == AircraftType.SW4       ||
			acScrpt.aircraftType == AircraftType.DC10      ||
			acScrpt.aircraftType == AircraftType.DC6       ||
			acScrpt.aircraftType == AircraftType.BER2      ||
			acScrpt.aircraftType == AircraftType.CL215L    ||
			acScrpt.aircraftType == AircraftType.GLF4
		){
			return;
		}

		countForRandomEmergency++;

		// Example: at rate 2, the 20th eligible flight since the last reset is the one that gets
		// the emergency.
		if( GameManager.emergencyRate == 1 && countForRandomEmergency == 30 ){
			aircraftGameObject = ac;
			aircraftScript = acScrpt;
			emergencyPreSetup();
			countForRandomEmergency = 0;
		}

		if( GameManager.emergencyRate == 2 && countForRandomEmergency == 20 ){
			aircraftGameObject = ac;
			aircraftScript = acScrpt;
			emergencyPreSetup();
			countForRandomEmergency = 0;
		}

		if( GameManager.emergencyRate == 3 && countForRandomEmergency == 10 ){
			aircraftGameObject = ac;
			aircraftScript = acScrpt;
			emergencyPreSetup();
			countForRandomEmergency = 0;
		}


	}





	/// <summary>
	/// Invoked by name 28 s after a blown tire; it sets the aircraft flag and then ends the
	/// emergency through the aircraft's emergencyOver.
	/// </summary>
	private void cancelEmergency(){
		aircraftScript.emergencyInEffect = true;
		aircraftScript.emergencyOver();
	}




	/// <summary>
	/// Only arrivals other than runway_excursion go straight on to setUpEmergency. Departures and
	/// runway excursions just store the type, leaving preSetupInEffect true until setUpEmergency is
	/// called from outside.
	/// </summary>
	private void emergencyPreSetup(){

		preSetupInEffect = true;



		// Index 9 wraps to 0.
		if( emergencyTypeCounter > 8) emergencyTypeCounter = 0;
		switch( aircraftScript.arrivalOrDeparture ){
			case ArrivalOrDeparture.arrival:
				emergencyType = emergencyList_arrival[emergencyTypeCounter];
				if( emergencyType != EmergencyType.runway_excursion ){
					setUpEmergency();	
				}
				break;
			case ArrivalOrDeparture.departure:
				emergencyType = emergencyList_departure[emergencyTypeCounter];
				break;
		}
		aircraftScript.currentEmergency = emergencyType;
		print ("emergency type: " + aircraftScript.currentEmergency.ToString() );
		// Example: index 8 picks runway_excursion for an arrival and then becomes 9, so the next
		// selection wraps to 0 (fuel).
		emergencyTypeCounter++;
	}

	/// <summary>
	/// preSetupInEffect is cleared before the global check, so even an early return stops newFlight
	/// being blocked by a pending selection.
	/// </summary>
	public void setUpEmergency(){

		preSetupInEffect = false;

		if( GameManager.emergencyInEffect ){
			return;
		}

		GameManager.emergencyInEffect = true;
		
		aircraftScript.emergencyInEffect = true;
		print ("setUpEmergency sets aircraft.emergencyInEffect = true");

		// In most cases the pilot call comes at about 2 s, the notification at 5 s and the tweet
		// at 15 s; string-named Invoke targets must match the method names below.
		switch( emergencyType ){
			
			case EmergencyType.birdstrike:

				emrTweet = aircraftScript.callsign + " is returning for landing after a birdstrike.";
				emrNotification = aircraftScript.callsign + " struck some birds and is returning to land!";
				
				emrTransmission1 = "birdstrike";
				emrTransmission2 = "";
				StartCoroutine( pilotCall( 2.0f ) );
				StartCoroutine( notification( 5f ) );
					StartCoroutine( tweet( 15f ) );
				
				Invoke( "returnForLanding", 2.25f );

				break;


			case EmergencyType.blown_tire:

				emrTweet = aircraftScript.callsign + " rejected their takeoff due to a tire blowout.";
				emrNotification = aircraftScript.callsign + " blew a tire during takeoff!";

				emrTransmission1 = "abort_takeoff";
				emrTransmission2 = "";
				StartCoroutine( pilotCall( 2.0f ) );
				StartCoroutine( notification( 5f ) );
				StartCoroutine( tweet( 15f ) );

				// No return for landing here; cancelEmergency ends this emergency at 28 s.
				SetAbortTakeoffPath.setAbortTakeoffPath( aircraftScript );
				Invoke( "cancelEmergency", 28f );


				break;
			
			
			case EmergencyType.cheetah:

				// The integer form of Random.Range excludes its upper bound, so chance is 1 to 5
				// and each value picks one text pair.
				int chance = Random.Range(1,6);

				switch( chance ){
					case 1:
						emrTweet = "Cheetah gets loose aboard " + aircraftScript.callsign + " flight.";
						emrNotification = "A wild cheetah is loose inside the cabin of " + aircraftScript.callsign + "!!";
						break;
					case 2:
						emrTweet = "A transported prisoner is loose with a knife aboard " + aircraftScript.callsign + " flight.";
						emrNotification = "A prisoner is loose on " + aircraftScript.callsign + ", intervention required.";
						break;
					case 3:
						emrTweet = "A real case of 'Snakes On a Plane' for " + aircraftScript.callsign + ", happening right now!!";
						emrNotification = "An anaconda snake has escaped its' cage aboard " + aircraftScript.callsign + "!";
						break;
					case 4:
						emrTweet = "Potential bomb aboard flight " + aircraftScript.callsign + ", happening now.";
						emrNotification = aircraftScript.callsign + " has received a bomb threat!";
						break;
					case 5:
					case 6:
						emrTweet = aircraftScript.callsign + " is returning to land with an emergency.";
						emrNotification = aircraftScript.callsign + " has smoke in the cockpit.";
						break;
				}

				// The second part of the transmission is the runway in use in both cases.
				if( aircraftScript.arrivalOrDeparture == ArrivalOrDeparture.arrival )
					emrTransmission1 = "will_land";
				else
					emrTransmission1 = "returning_to_land";

				emrTransmission2 = aircraftScript.runwayUsing;
				StartCoroutine( pilotCall( 2.0f ) );
				StartCoroutine( notification( 5f ) );
					StartCoroutine( tweet( 15f ) );
				
				Invoke( "returnForLanding", 2.25f );
				
				// Ground crews attend but, as with medical_issue, the fire trucks do not spray.
				aircraftScript.emergency3MinuteCrashTimer();
				aircraftScript.groundAssistanceRequired = true;
				airport.fireTruck1.GetComponent<FireTruck>().sprayRequired = false;
				airport.fireTruck2.GetComponent<FireTruck>().sprayRequired = false;

				break;
			

			// No radio call, notification or tweet is made; the visual effects start, and the
			// crash timer is completed after 3 s.
			case EmergencyType.crash:
				

				emrTweet = "";
				emrNotification = "";

				emrTransmission1 = "";
				emrTransmission2 = "";
				
				aircraftScript.startSmoke();
				aircraftScript.startEngineFire();
				aircraftScript.startCabinFire();

				Invoke( "callCrashTimerComplete", 3.0f);


				break;
			
			
			case EmergencyType.engine_failure:

				emrTweet = aircraftScript.callsign + " is returning to the airport with an emergency. #HappeningNow";
				emrNotification = aircraftScript.callsign + " has suffered an engine failure and is returning.";

				emrTransmission1 = "engine_failure";
				emrTransmission2 = "";
				StartCoroutine( pilotCall( 2f ) );
				StartCoroutine( notification( 5f ) );
				StartCoroutine( tweet( 15f ) );

				Invoke( "returnForLanding", 15f );

				break;
			
			
			case EmergencyType.engine_fire:

				emrTweet = "An emergency response is in progress at the airport, due to a reported engine fire.";
				emrNotification = aircraftScript.callsign + " has an engine fire!";

				emrTransmission1 = "engine_fire";
				emrTransmission2 = "";
				StartCoroutine ( pilotCall( 2f ) );
				StartCoroutine ( notification( 5f) );
					StartCoroutine ( tweet( 15f ) );

				aircraftScript.startSmoke();
				aircraftScript.startEngineFire();
				aircraftScript.emergency3MinuteCrashTimer();
				aircraftScript.groundAssistanceRequired = true;
				airport.fireTruck1.GetComponent<FireTruck>().sprayRequired = true;
				airport.fireTruck2.GetComponent<FireTruck>().sprayRequired = true;

				Invoke( "returnForLanding", 10f );

				break;
			
			
			
			
			
			case EmergencyType.fire_on_board:

				emrTweet = "Fire erupts aboard flight " + aircraftScript.callsign + ".  #HappeningNow #Mayday";
				emrNotification = aircraftScript.callsign + " has a fire on board the aircraft!";

				emrTransmission1 = "fire_on_board";
				emrTransmission2 = "";
				StartCoroutine ( pilotCall( 2f ) );
				StartCoroutine ( notification( 5f) );
					StartCoroutine ( tweet( 15f ) );

				aircraftScript.startSmoke();
				aircraftScript.startCabinFire();
				aircraftScript.groundAssistanceRequired = true;
				
				aircraftScript.emergency3MinuteCrashTimer();
				airport.fireTruck1.GetComponent<FireTruck>().sprayRequired = true;
				airport.fireTruck2.GetComponent<FireTruck>().sprayRequired = true;

				Invoke( "returnForLanding", 10f );

				break;
			
			
			
			
			
			
			// Only the crash timer, notification and tweet are scheduled; no pilot call or return
			// for landing is started here.
			case EmergencyType.fuel:

				emrTweet = aircraftScript.callsign + " has a fuel emergency!  Fingers crossed they make it to the airport!";
				emrNotification = aircraftScript.callsign + " is coming in low on fuel!  Give them priority!";

				emrTransmission1 = "will_land";
				emrTransmission2 = aircraftScript.runwayUsing;
				aircraftScript.emergency3MinuteCrashTimer();
				StartCoroutine( notification( 5f) );
					StartCoroutine( tweet( 15f ) );
				
				break;
			
			
			
			
			
			
			
			
			
			
			
			case EmergencyType.hydraulic:

				emrTweet = aircraftScript.callsign + " is struggling to maintain flight after a loss of hydraulic pressure.";
				emrNotification = aircraftScript.callsign + " is experiencing a hydraulic failure!";

				emrTransmission1 = "hydraulic_failure";
				emrTransmission2 = "";
				StartCoroutine ( pilotCall( 0.1f ) );
				StartCoroutine ( notification( 5f) );
					StartCoroutine ( tweet( 15f ) );

				// Path display stays off until returnForLanding turns it back on at 95 s. The
				// local startSmoke and the stopSmoke 1 s later give a brief puff.
				aircraftScript.updatePathDisplay = false;
				startSmoke();
				Invoke( "stopSmoke", 1f);
				aircraftScript.aircraftPath.waypointList.Clear();
				aircraftScript.flightPhase = FlightPhase.final;

				float xDif = aircraftScript.aircraftPath.delayDeceleration.x - aircraftGameObject.transform.position.x;
				float zDif = aircraftScript.aircraftPath.delayDeceleration.z - aircraftGameObject.transform.position.z;
				// Atan2(x, z) gives a bearing from +z toward +x, and 57.3 converts radians to
				// degrees. Example: a target 100 units in +x and 0 in z gives atan2(100, 0) = π/2,
				// about 90.
				float heading = Mathf.Atan2(xDif,zDif) * 57.3f;

				aircraftScript.headingAssigned = heading;

				// Seven random ±90° turns, 10 s apart, are followed by the return at 95 s.
				Invoke( "headingChange", 25f );
				Invoke( "headingChange", 35f );
				Invoke( "headingChange", 45f );
				Invoke( "headingChange", 55f );
				Invoke( "headingChange", 65f );
				Invoke( "headingChange", 75f );
				Invoke( "headingChange", 85f );
				Invoke( "returnForLanding", 95f );

				break;
			
			
			
			
			
			case EmergencyType.medical_issue:

				emrTweet = "Pilot of flight " + aircraftScript.callsign + " passes out:  Copilot takes the controls. #FingersCrossed";
				emrNotification = "The captain of " + aircraftScript.callsign + " passed out at the controls.";

				emrTransmission1 = "medical_emergency";
				emrTransmission2 = "";
				StartCoroutine ( pilotCall( 2f ) );
				StartCoroutine ( notification( 5f) );
					StartCoroutine ( tweet( 15f ) );

				Invoke( "returnForLanding", 2.25f );
				
				aircraftScript.groundAssistanceRequired = true;
				airport.fireTruck1.GetComponent<FireTruck>().sprayRequired = false;
				airport.fireTruck2.GetComponent<FireTruck>().sprayRequired = false;

				break;
			
			
			
			
			
			
			case EmergencyType.runway_excursion:

				runwayExcursion();

				break;
			
			
			
			
			
			
			
		} //end switch( emergencyType )   

		// A runway excursion shows the EMR label 8 s late, while other types show it at once.
		if( emergencyType == EmergencyType.runway_excursion ){
			Invoke( "indication", 8f );
		}else{
			indication();
		}
		

	} //end method setUpEmergency()


	/// <summary>
	/// Equal odds of turning 90° either way; the value is not wrapped, so 300 can become 390.
	/// </summary>
	private void headingChange(){
		int chance = Random.Range(0,2);
		if( chance == 1 ){
			aircraftScript.headingAssigned += 90f;
		}else{
			aircraftScript.headingAssigned -= 90f;
		}
	}

	/// <summary>
	/// The aircraft smokes at once, smokes again briefly at 13.5 to 14 s, and returns to taxiing
	/// after 75 s.
	/// </summary>
	private void runwayExcursion(){

		emrTweet = aircraftScript.callsign + " veers off runway during landing.";
		emrNotification = aircraftScript.callsign + " veered off the runway during landing!";

		StartCoroutine( notification( 5f ) );
			StartCoroutine( tweet( 15f ) );

		aircraftScript.flightPhase = FlightPhase.runwayExcursion;

		aircraftScript.startSmoke();
		Invoke( "startSmoke", 13.5f );
		Invoke( "stopSmoke", 14f );
		aircraftScript.runwayExcursionHeading = aircraftScript.heading + 11f; //turn to starboard and off the runway.
		aircraftScript.groundAssistanceRequired = true;
		airport.fireTruck1.GetComponent<FireTruck>().sprayRequired = false;
		airport.fireTruck2.GetComponent<FireTruck>().sprayRequired = false;

		Invoke( "runwayExcursionRecovery", 75f );

	}

	private void runwayExcursionRecovery(){
		aircraftScript.flightPhase = FlightPhase.taxiShort;
	}



	private void startSmoke(){
		aircraftScript.startSmoke();
	}



	private void stopSmoke(){
		aircraftScript.stopSmoke();
	}


	/// <summary>
	/// The aircraft is relabelled as a departure before its own returnForLanding runs, even if it
	/// was arriving.
	/// </summary>
	private void returnForLanding(){
		aircraftScript.arrivalOrDeparture = ArrivalOrDeparture.departure;
		aircraftScript.returnForLanding();
		aircraftScript.updatePathDisplay = true;
	}



	/// <summary>
	/// The label is written again 2 s later by setIndicationAgain.
	/// </summary>
	private void indication(){

		print ("indication()");

		aircraftScript.aircraftLabelEmrText.text = "EMR";
		Invoke( "setIndicationAgain", 2f );

	}

	private void setIndicationAgain(){
		print ("setIndicationAgain()");
		aircraftScript.aircraftLabelEmrText.text = "EMR";
	}



	IEnumerator pilotCall( float waitTime ){

		yield return new WaitForSeconds( waitTime );

		// The transmission fields are read now, after the wait, not when the coroutine was
		// started.
		aircraftScript.sounds.transmissionQueue( aircraftScript.voice, aircraftScript.callsign, emrTransmission1, emrTransmission2, "" );

	}



	IEnumerator notification( float waitTime ){
		
		yield return new WaitForSeconds( waitTime );
		
		airport.displayAchievementNotification( emrNotification, false  );
		
	}


	IEnumerator tweet( float waitTime ){
		
		yield return new WaitForSeconds( waitTime );
		
		// The string is set before the flag so that whatever reacts to the flag finds the text
		// already in place.
		GameManager.newEmergencyTweet_string = emrTweet;
		GameManager.newEmergencyTweet = true;
		
	}


	/// <summary>
	/// Invoked by name 3 s into a crash.
	/// </summary>
	public void callCrashTimerComplete(){
		aircraftScript.emergency3MinuteCrashTimerComplete();
	}



} //end class Emergency       

/*
 * Holds shared airport scene state in public fields and declares the airport's game actions as
 * virtual methods with empty bodies. These actions cover scoring, cameras, tags, popups, replay,
 * crashes and passengers. Calling any of them on this class does nothing. Behaviour exists only
 * where a derived class overrides a method, so callers can hold an AirportScript reference without
 * knowing the concrete type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AirportScript : MonoBehaviour
{

    /// <summary>
    /// These flags all start true, and nothing in this class reads or clears them.
    /// </summary>
    public bool newbie_pan = true;
    public bool newbie_taxi = true;
    public bool newbie_arrivals = true;
    public bool newbie_cameras = true;

    public GameObject fireTruck1;
    public GameObject fireTruck2;

    public GameObject passengerGroup1;
    public GameObject passengerGroup2;

    /// <summary>
    /// Aircraft objects and their Aircraft scripts sit in two separate lists that this class never
    /// touches. Code that indexes both lists together must keep their order matched itself.
    /// </summary>
    public List<GameObject> aircraftList = new List<GameObject>();
    public List<Aircraft> aircraftScriptList = new List<Aircraft>();
    public List<GameObject> jeepList = new List<GameObject>();
    public List<GameObject> aircraftLabelList = new List<GameObject>();

    public Camera cam1;
    public Camera cam2;
    public Camera cam3;

    public ParticleSystem tireSmoke;

    /// <summary>
    /// Replay state is kept here for other scripts to read; replayFrameCount starts at 0 and
    /// nothing in this class advances it.
    /// </summary>
    public bool replaying = false;
    public int replayFrameCount = 0;

    public bool silenceAllNotifications = false;

    public Emergency emergency;

    /// <summary>
    /// Defaults to one arrival runway until the inspector or another script sets it.
    /// </summary>
    public int numArrivalRunways = 1;

    public ArrowDirection arrowDirection1;
    public ArrowDirection arrowDirection2;
    public ArrowDirection arrowDirection3;
    public ArrowDirection arrowDirection4;
    public ArrowDirection arrowDirection5;
    public ArrowDirection arrowDirection6;

    public virtual void suspendTags() { }
    public virtual void unsuspendTags() { }
    public virtual void showTireSmoke(float xPos, float zPos) { }
    public virtual void quitGame() { }
    public virtual void playFunction() { }
    public virtual void pauseFunction() { }
    public virtual void openSettings() { }
    public virtual void closeSettings() { }
    public virtual void openQuitPopup() { }
    public virtual void closeQuitPopup() { }
    public virtual void openPausePopup() { }
    public virtual void closePausePopup() { }
    public virtual void toggleCameras(int cameraChoice) { }
    public virtual void adjustScore(float value) { }
    public virtual void adjustLandings(int value) { }
    public virtual void adjustTakeoffs(int value) { }
    public virtual void adjustMishaps(int value) { }
    public virtual void updateTimeElapsedCounter() { }
    public virtual void adjustPassengerSatisfactionSlider(float value) { }
    public virtual void setTagsOn() { }
    public virtual void setTagsOff() { }
    public virtual void hideTags() { }
    public virtual void quitSceneFunction() { }
    public virtual void quitSceneAndSubmit() { }
    public virtual void hideTagsFromPilotCam() { }
    public virtual void showTagsAfterPilotCam() { }
    public virtual void towerCabOn() { }
    public virtual void towerCabOff() { }
    /// <summary>
    /// img defaults to true when a caller passes only the message string.
    /// </summary>
    public virtual void displayAchievementNotification(string value, bool img = true) { }

    public virtual void replay() { }

    public virtual void createReplayCrash(Aircraft aircraftScript, GameObject aircraftGameObject) { }

    public virtual void endGameDueCrash() { }

    public virtual void crashLanding(GameObject crashedAircraftGameObject) { }
    public virtual void showPassengers(Aircraft ac) { }
    public virtual void hidePassengers() { }

    public virtual void emergencyOver() { }

}

using UnityEngine;
using UnityEngine.UI;

public class RadarTargetClickScript : MonoBehaviour
{
    public int aircraftNumber;

    public clickScript clckScrpt;
    public Main main;

    private void Start()
    {
        clckScrpt = GameObject.Find("Cameras/TowerCam").GetComponent<clickScript>();
        main = GameObject.Find("main").GetComponent<Main>();
    }

    //this sets the airplane that is selected as radar
    // and opens the aircraft panel at the lower left corner of screen
    public void targetClicked()
    {
        //Click
        if (main.panelIsOpen)
        {
            // Any click while a panel is open only closes it; choosing another plane takes a
            // second click.
            main.closeAircraftPanel();
            return;
        }

        print("aircraftNumber " + aircraftNumber.ToString());
        // aircraftNumber must index the active airport's list or this throws.
        print("speed " + GameManager.activeAirport.aircraftScriptList[aircraftNumber].speed.ToString());

        clckScrpt.radarSetsActivePlane(aircraftNumber);
        
        clckScrpt.recentlyOpenedRemotely = true;

        //Open
        clckScrpt.openAircraftPanel();
        main.openedPanelByRadar = true;

        // Invoke finds the method by name, so renaming recentlyOpenedRemotelyFalse leaves the flag
        // set; it clears after 0.3 seconds.
        Invoke("recentlyOpenedRemotelyFalse", 0.3f);
    }

    public void down_target()
    {
        main.suspendPanForRadarDrag = true;
    }
    public void up_target()
    {
        main.suspendPanForRadarDrag = false;
    }

    //this func ends the recentlyOpenedRemotely phase, which let's it change planes from remote (radar) so taht it can only
    //be touched in an immediately following click for a brief period of time.
    public void recentlyOpenedRemotelyFalse()
    {
        clckScrpt.recentlyOpenedRemotely = false;
    }

}

/*
 * On mobile builds, Start only writes a log message; no layout is changed.
 */
using UnityEngine;

public class mobile_localHighScores : MonoBehaviour
{

    void Start()
    {
		if(GameManager.forMobile){
			setMobilePositions ();
		}
		
    }


	public void setMobilePositions()
	{	
		Debug.Log("local high scores, set mobile positions");
	}

}

/*
 * Starts a time-trial game in the limited build. playFree sets pattern A and timeTrial mode in
 * GameManager, then loads the scene for Kingston or Toronto asynchronously while LoadingBar tracks
 * the progress. buyNow goes to FreeVersion instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIControl_PlayingLimitedVersion : MonoBehaviour
{

    public GameObject LoadingScene;
    public Image LoadingBar;

    private AsyncOperation async;

    void Start() {

    }

    public void buyNow() {

        SceneManager.LoadScene("FreeVersion");

    }

	  public void playFree()
		{
			GameManager.trafficPattern = GameManager.TrafficPattern.PatternA;
			GameManager.gameMode = GameMode.timeTrial;
			StartCoroutine(TimeTrialCoroutine());
		}

		IEnumerator TimeTrialCoroutine(){

			LoadingScene.SetActive(true);

	    // Only these two airports start a load here.
	    if (GameManager.airport == Airport.KingstonJamaica)
	    {
				Debug.Log("load kj");
				 async = SceneManager.LoadSceneAsync("KingstonJamaica");

			}
			else if (GameManager.airport == Airport.TorontoIsland)
			{
				Debug.Log("load to");
					async = SceneManager.LoadSceneAsync("TorontoIsland");
			}

			LoadingBar.fillAmount = 0;

			while(!async.isDone){
				LoadingBar.fillAmount = async.progress;
				yield return null;
			}

		}



}

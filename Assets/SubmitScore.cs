/*
 * Shows the result of the session just played, then posts a score to a web leaderboard and opens
 * the HighScores scene. Start builds the shown text from Stats and GameManager and fills in the
 * name field from PlayerPrefs. Pressing Return or the button calls submit, which starts PostData
 * once. PostData computes the score with calculatePlayerScore, saves the name, sends a form with
 * level mode, name and score, and calls onRequestComplete when the request ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;    // Needed for WWW communication
using UnityEngine.SceneManagement;   // Needed for changing scenes
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Collections;

public class SubmitScore : MonoBehaviour {
    public InputField inputField; 
    public Text youScoredWordsTextField;    
    public Text pointsTextField;    
    public Text pointsWordTextField;     
    int levelMode = 99999;
    double time;
    double timeInMilliseconds;
    string timeString;
    UnityWebRequest request;
    /// <summary>
    /// Set on the first submit and never cleared, so only one PostData runs per scene load, even
    /// when it stops early without sending.
    /// </summary>
    bool submitButtonHasBeenPushed;

    void Start (){
        TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
        time = t.TotalSeconds;
        timeInMilliseconds = time * 1000;
        timeString = timeInMilliseconds.ToString();

        // Session time is the default text. The mode checks below replace it with a plane count or
        // points, and the fire modes hide all three result fields.
        pointsTextField.text = Stats.getSessionTime();
        if(GameManager.gameMode == GameMode.continuousPlay || GameManager.gameMode == GameMode.timeTrial){
            float points = Stats.sessionLandings + Stats.sessionTakeoffs;
            pointsTextField.text = points.ToString() + " PLANES";
        }
        if (GameManager.gameMode == GameMode.buildingTraffic){
            float points = Stats.sessionScore;
            pointsTextField.text = points.ToString() + " POINTS";
        }

        if(GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire){
            youScoredWordsTextField.enabled = false;
            pointsTextField.enabled = false;
            pointsWordTextField.enabled = false;
        }
        
        levelMode = GameManager.getLevelMode();

        GameManager.startIntroMusic();

        //set cursor focus on input field
        inputField.Select ();
        inputField.ActivateInputField ();

        //auto-populate the player's name input field from the last time the game was played
        inputField.text = PlayerPrefs.GetString("playerName");
    }

    // detect if the player has hit enter/return key
    void Update(){
        if(Input.GetKeyDown(KeyCode.Return)){
            submit();
        }
    }

    public void submit(){
        if(!submitButtonHasBeenPushed){
            submitButtonHasBeenPushed = true;
            StartCoroutine(PostData(onRequestComplete));
        }
    }

    IEnumerator PostData(Action<string> callback = null){
        int score = calculatePlayerScore();

        //ensure that the player has at least one point, before submitting the score
        if(score == 0){
            Debug.LogFormat("You must achieve a score greater than zero, in order to submit.");
            yield break;
        }

        //ensure that player has moved 100 planes, before submitting the score
        if((GameManager.gameMode == GameMode.move100) && (score == 100000)){
            Debug.LogFormat("You must move 100 airplanes, in order to submit.");
            yield break;
        }

        var playerName = inputField.text.ToString().Replace(" ",""); //strip spaces out of playerName
        
        //save the player's name for next game, even if the score is not submitted to the web leaderboard
        setPlayerPrefs(playerName);
        
        //code to submit to web leaderboard
        WWWForm form = new WWWForm();
        form.AddField("levelmode", levelMode.ToString());
        form.AddField("username", playerName.ToString());
        form.AddField("score", score.ToString());
        request = UnityWebRequest.Post("https://leaderboard.example/api/v1/scores", form);
        request.SetRequestHeader("Accept", "application/json");
        request.SetRequestHeader("User-Agent", "runscope/0.1");

        // Suspends the coroutine until the request completes or fails.
        yield return request.SendWebRequest();

        // Errors are only logged. The callback below still runs, so the scene changes whether or
        // not the post succeeded.
        if(request.error != null){
            Debug.LogFormat("There was an error saving data: {0}", request.error);
        }
        
        if(callback != null){
            callback(request.downloadHandler.text);
        }

        request.Dispose();   
    }
    
    private void onRequestComplete(string _response){
        SceneManager.LoadScene("HighScores");
    }

    public void selectIntro()
    {
        SceneManager.LoadScene("ChooseLevel");
    }

    public int calculatePlayerScore(){
        int lscore = 0;
        switch(GameManager.gameMode){
            case GameMode.move100:
                // A shorter elapsed time gives a higher score. For example, 95.4 seconds gives
                // RoundToInt(99904.6) = 99905.
                lscore = Mathf.RoundToInt(100000 - Stats.sessionTimeElapsedSaved);
                break;
            case GameMode.continuousPlay:
            case GameMode.timeTrial:
                lscore = Mathf.RoundToInt(Stats.sessionLandings + Stats.sessionTakeoffs);
                break;
            case GameMode.buildingTraffic:
                lscore = (int)Stats.sessionScore;
                break;
            case GameMode.fire:
                // The fire modes submit the saved float extinguish time, rounded. Modes not listed
                // keep 0, which PostData refuses.
                lscore = Mathf.RoundToInt(PlayerPrefs.GetFloat("regfireExtinguishTime"));
                break;
            case GameMode.largeFire:
                lscore = Mathf.RoundToInt(PlayerPrefs.GetFloat("largefireExtinguishTime"));
                break;
        }
        return lscore;
    }

    /// <summary>
    /// Saves the name under playerName, which Start reads back the next time this scene opens.
    /// </summary>
    public void setPlayerPrefs(string _username = ""){
        PlayerPrefs.SetString("playerName",_username);
    }
    
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unlock screen for the limited version. It picks a price tier from times stored in PlayerPrefs,
/// checks the typed key, and opens the checkout that matches the tier.
/// </summary>
public class UIControl_FreeVersion : MonoBehaviour
{

    public GameObject LoadingScene;
    public Image LoadingBar;
    public InputField inputField;
    public GameObject wrong_key;
    public GameObject opening_browser_window;

    public GameObject header;
    public GameObject price;
    public GameObject reg_price;
    public GameObject sale_stamp;


    public GameObject buyButton;


    /// <summary>
    /// Phases run 1 on first play, then 2 once 172800 s (2 days) have passed since first play, then
    /// 3 once another 172800 s have passed. 100800 s (28 h) after phase 3 began, the phase drops
    /// back to 2. Times are int seconds since 1970-01-01 UTC.
    /// </summary>
    void Start() {

        wrong_key.SetActive(false);
        opening_browser_window.SetActive(false);
        reg_price.SetActive(false);
        sale_stamp.SetActive(false);



        // get reference point for UTC time in seconds
        System.DateTime epochStart  = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

        //record the time of the first play if it hasn't been recorded yet

        if (PlayerPrefs.GetInt("firstPlayed") != 1) {

            // Get time in UTC seconds
            int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            //Check if the player has played the game already -- if not, record the time
            PlayerPrefs.SetInt("timeFirstPlayed", uTCTimeNow);

            //set first play condition to true
            PlayerPrefs.SetInt("firstPlayed", 1);

            //Set buy phase to first
            PlayerPrefs.SetInt("buyPhase", 1);

        }

        //Second buy phase -- 20% off offered -- checks if the player has played and if it's been two days since start, triggering the second deal window
        if (PlayerPrefs.GetInt("firstPlayed") == 1 && PlayerPrefs.GetInt("offered20") != 1) {



            // Get time in UTC seconds
            int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            //get the first played time from PlayerPrefs, and add the number of seconds in 2 days together
            int seconds2daysSinceStart = PlayerPrefs.GetInt("timeFirstPlayed") + 172800;
                

            // see if current UTC time is greater than two days since start time
            if (uTCTimeNow > seconds2daysSinceStart) {

                //if it's greater, then record the time the second price was offered, set offered to true, and set the phase to 2 -- 20% off
                PlayerPrefs.SetInt("time20PercentOffered", uTCTimeNow);

                // Setting offered20 stops this block from running again, so time20PercentOffered
                // keeps the first offer time. Because that time is now, the next block cannot pass
                // in this same Start.
                PlayerPrefs.SetInt("offered20", 1);

                PlayerPrefs.SetInt("buyPhase", 2);
            }



        }


        //third buy phase -- 33% off offered
        if (PlayerPrefs.GetInt("firstPlayed") == 1 && PlayerPrefs.GetInt("offered20") == 1 && PlayerPrefs.GetInt("offered33") != 1) {



            // Get time in UTC seconds
            int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            //get the time the 20% price was offered from PlayerPrefs, and add the number of seconds in 2 days together
            int seconds2daysSinceStart = PlayerPrefs.GetInt("time20PercentOffered") + 172800;


            // see if current UTC time is greater than two days since the 20% offer
            if (uTCTimeNow > seconds2daysSinceStart)
            {

                //if it's greater, then record the time the third price was offered, set offered to true, and set the phase to 3 -- 33% off
                PlayerPrefs.SetInt("time33PercentOffered", uTCTimeNow);

                // Setting offered33 means phase 3 is never entered again. The block below only
                // ever moves it back to 2.
                PlayerPrefs.SetInt("offered33", 1);

                PlayerPrefs.SetInt("buyPhase", 3);
            }

        }

        //end the 33% sale after it has run for a while
        if (PlayerPrefs.GetInt("firstPlayed") == 1 && PlayerPrefs.GetInt("offered20") == 1 && PlayerPrefs.GetInt("offered33") == 1){

            // Get time in UTC seconds
            int uTCTimeNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;

            //get the time the 33% price was offered from PlayerPrefs, and add the number of seconds in 28 hours together
            int seconds1daySinceStart = PlayerPrefs.GetInt("time33PercentOffered") + 100800;

            // see if current UTC time is greater than 28 hours since the 33% offer
            if (uTCTimeNow > seconds1daySinceStart)
            {
                //go back to the 20% deal
                PlayerPrefs.SetInt("buyPhase", 2);
             }

        }

        //handle pricing and labels
        switch (PlayerPrefs.GetInt("buyPhase")) {

            case 1: //UNLOCK FULL VERIONS
                header.GetComponent<Text>().text = "UNLOCK THE FULL VERSION";

                price.GetComponent<Text>().text = "USD $14.99";
                break;

            case 2: //SAVE 20% ON FULL VERSION

                header.GetComponent<Text>().text = "SAVE 20% ON THE FULL VERSION";

                price.GetComponent<Text>().text = "USD $11.99";
                reg_price.SetActive(true);

                // Phases 2 and 3 move price and the buy button to the same fixed spots, while
                // phase 1 keeps the scene layout. The z of 1 is dropped when it becomes the
                // Vector2 anchoredPosition.
                price.GetComponent<RectTransform>().anchoredPosition = new Vector3(-99f, -182f, 1f);

                buyButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(256f, -152f, 1f);


                break;

            case 3: //TodAy only -- sabe a third!!

                header.GetComponent<Text>().text = "TODAY ONLY! SAVE 33% ON THE FULL VERSION";

                price.GetComponent<Text>().text = "USD $9.99";
                reg_price.SetActive(true);
                sale_stamp.SetActive(true);
                price.GetComponent<RectTransform>().anchoredPosition = new Vector3(-99f, -182f, 1f);

                buyButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(256f, -152f, 1f);

                break;

            // This case is reached when buyPhase was never stored, which GetInt reads as 0.
            default: //same labels as case 1

                header.GetComponent<Text>().text = "UNLOCK THE FULL VERSION";

                price.GetComponent<Text>().text = "USD $14.99";

                break;
        }

        

    }

    void Update () {

        // Return submits the same way as the button, so an empty field shows wrong_key.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            unlock();
        }
    }

	public void unlock () {

		// Only leading and trailing whitespace is removed. The match is exact and case-sensitive.
		string unlock_key = inputField.text;
        unlock_key = unlock_key.Trim(); //trims off whitspace at front and end of user input;

		if (unlock_key == "UNLOCK_KEY_1" || unlock_key == "UNLOCK_KEY_2" || unlock_key == "UNLOCK_KEY_3" || unlock_key == "UNLOCK_KEY_4" || unlock_key == "UNLOCK_KEY_5"){
            
            Debug.Log("unlocked!");
            wrong_key.SetActive(false);
            opening_browser_window.SetActive(false);
            // UIControl_Intro reads this flag to send the player to ChooseLevel instead of this
            // screen.
            PlayerPrefs.SetInt("free_version_purchased", 1);
			SceneManager.LoadScene("ChooseLevel");
            
		}
        else 
        {
			wrong_key.SetActive(true);

		}


	}


    public void selectIntro() {
        SceneManager.LoadScene("Intro");
    }

    /// <summary>
    /// The airport must be set before loading, since PlayingLimitedVersion picks its scene from it.
    /// </summary>
    public void selectLevel1() {

        Debug.Log("kj selected");
        GameManager.airport = Airport.KingstonJamaica;

        SceneManager.LoadScene("PlayingLimitedVersion");

    }

    public void selectLevel2() {

        Debug.Log("to selected");
        GameManager.airport = Airport.TorontoIsland;

        SceneManager.LoadScene("PlayingLimitedVersion");

    }

    public void buyNow() {
        opening_browser_window.SetActive(true);

		// Invoke finds the method by name, so renaming hideBrowserLoadingMessage silently stops
		// the overlay from hiding.
		Invoke("hideBrowserLoadingMessage", 2f); // 2f is delay

        // The same buyPhase drives the labels in Start, so default matches the phase 1 price.
        switch (PlayerPrefs.GetInt("buyPhase")) {


            case 1:
                Application.OpenURL("https://sites.fastspring.com/examplestore/checkout/am3dfreeunlock100");
                break;

            case 2:
                Application.OpenURL("https://sites.fastspring.com/examplestore/checkout/am3dfreeunlock80");
                break;

            case 3:
                Application.OpenURL("https://sites.fastspring.com/examplestore/checkout/am3dfreeunlock67");
                break;

            default:
                Application.OpenURL("https://sites.fastspring.com/examplestore/checkout/am3dfreeunlock100");
                break;
        }
    }

	public void hideBrowserLoadingMessage() {
        opening_browser_window.SetActive(false);
    }



}

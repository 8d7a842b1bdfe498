/*
 * Fills a high-score screen from values saved in PlayerPrefs each time the scene starts. Start
 * first writes the saved per-location scores into the Text fields, then hides a GameObject for
 * every achievement whose saved integer flag equals 1. Each Text field and GameObject is assigned
 * in the Inspector and paired with the PlayerPrefs key spelled like its own name, so a value saved
 * elsewhere under a different spelling never reaches this screen. Nothing is written back to
 * PlayerPrefs, and the two public methods only switch to other scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LocalHighScores : MonoBehaviour {
    /// <summary>
    /// One object per location for the AM group. checkForAchievements deactivates it when the int
    /// key "AM" plus the location name holds 1, so it stays visible while that flag is unset.
    /// </summary>
    public GameObject BWAMjamaica;
    public GameObject BWAMnewyork;
    public GameObject BWAMontario;
    public GameObject BWAMrockymt;
    public GameObject BWAMvancouver;
    public GameObject BWAMcastlegar;
    public GameObject BWAMlosangeles;
    public GameObject BWAMboston;
    public GameObject BWAMseattle;
    public GameObject BWAMgibraltar;
    public GameObject BWAMsandiego;
    public GameObject BWAMdallas;

    /// <summary>
    /// Same pattern as the AM group, driven by the keys "BT" plus the location name.
    /// </summary>
    public GameObject BWBTjamaica;
    public GameObject BWBTnewyork;
    public GameObject BWBTontario;
    public GameObject BWBTrockymt;
    public GameObject BWBTvancouver;
    public GameObject BWBTcastlegar;
    public GameObject BWBTlosangeles;
    public GameObject BWBTboston;
    public GameObject BWBTseattle;
    public GameObject BWBTgibraltar;
    public GameObject BWBTsandiego;
    public GameObject BWBTdallas;
    
    /// <summary>
    /// Same pattern, driven by the keys "CP" plus the location name.
    /// </summary>
    public GameObject BWCPjamaica;
    public GameObject BWCPnewyork;
    public GameObject BWCPontario;
    public GameObject BWCProckymt;
    public GameObject BWCPvancouver;
    public GameObject BWCPcastlegar;
    public GameObject BWCPlosangeles;
    public GameObject BWCPboston;
    public GameObject BWCPseattle;
    public GameObject BWCPgibraltar;
    public GameObject BWCPsandiego;
    public GameObject BWCPdallas;
    
    /// <summary>
    /// Same pattern, driven by the keys "move100" plus the location name.
    /// </summary>
    public GameObject BWmove100jamaica;
    public GameObject BWmove100newyork;
    public GameObject BWmove100ontario;
    public GameObject BWmove100rockymt;
    public GameObject BWmove100vancouver;
    public GameObject BWmove100castlegar;
    public GameObject BWmove100losangeles;
    public GameObject BWmove100boston;
    public GameObject BWmove100seattle;
    public GameObject BWmove100gibraltar;
    public GameObject BWmove100sandiego;
    public GameObject BWmove100dallas;
    
    /// <summary>
    /// Same pattern, driven by the keys "TT" plus the location name.
    /// </summary>
    public GameObject BWTTjamaica;
    public GameObject BWTTnewyork;
    public GameObject BWTTontario;
    public GameObject BWTTrockymt;
    public GameObject BWTTvancouver;
    public GameObject BWTTcastlegar;
    public GameObject BWTTlosangeles;
    public GameObject BWTTboston;
    public GameObject BWTTseattle;
    public GameObject BWTTgibraltar;
    public GameObject BWTTsandiego;
    public GameObject BWTTdallas;
    
    /// <summary>
    /// Objects that are not split by location. Each is hidden when the int key matching its name
    /// without the BW prefix, such as "landing" or "crash25", equals 1.
    /// </summary>
    public GameObject BWlanding;
    public GameObject BWtakeoff;
    public GameObject BWfire;
    public GameObject BWcrash1;
    public GameObject BWcrash10;
    public GameObject BWcrash25;
    public GameObject BWcrash50;
    public GameObject BWcrash100;

    /// <summary>
    /// One Text per location, each filled from the float key of its own name, for example
    /// "jamaica_cp", with " planes" appended.
    /// </summary>
    public Text jamaica_cp;
    public Text newyork_cp;
    public Text ontario_cp;
    public Text rockymt_cp;
    public Text vancouver_cp;
    public Text castlegar_cp;
    public Text losangeles_cp;
    public Text boston_cp;
    public Text seattle_cp;
    public Text gibraltar_cp;
    public Text sandiego_cp;
    public Text dallas_cp;
    
    /// <summary>
    /// Filled from keys such as "jamaica_bt" and shown as the bare number with no unit.
    /// </summary>
    public Text jamaica_bt;
    public Text newyork_bt;
    public Text ontario_bt;
    public Text rockymt_bt;
    public Text vancouver_bt;
    public Text castlegar_bt;
    public Text losangeles_bt;
    public Text boston_bt;
    public Text seattle_bt;
    public Text gibraltar_bt;
    public Text sandiego_bt;
    public Text dallas_bt;
    
    /// <summary>
    /// Filled from keys such as "jamaica_tt" with " planes" appended.
    /// </summary>
    public Text jamaica_tt;
    public Text newyork_tt;
    public Text ontario_tt;
    public Text rockymt_tt;
    public Text vancouver_tt;
    public Text castlegar_tt;
    public Text losangeles_tt;
    public Text boston_tt;
    public Text seattle_tt;
    public Text gibraltar_tt;
    public Text sandiego_tt;
    public Text dallas_tt;
    
    /// <summary>
    /// Filled from keys such as "jamaica_m100", read as seconds and shown as minutes:seconds.
    /// </summary>
    public Text jamaica_m100;
    public Text newyork_m100;
    public Text ontario_m100;
    public Text rockymt_m100;
    public Text vancouver_m100;
    public Text castlegar_m100;
    public Text losangeles_m100;
    public Text boston_m100;
    public Text seattle_m100;
    public Text gibraltar_m100;
    public Text sandiego_m100;
    public Text dallas_m100;

    /// <summary>
    /// Only castlegar has these. They are filled from the string keys regFireExtinguishString and
    /// largeFireExtinguishString rather than from float keys.
    /// </summary>
    public Text castlegar_fire_reg;
    public Text castlegar_fire_large;

    /// <summary>
    /// Both steps only read PlayerPrefs, so their order does not matter. Values saved after Start
    /// has run are not shown until the scene is loaded again.
    /// </summary>
    void Start(){
        checkForScores();
        checkForAchievements();
    }

    /// <summary>
    /// Copies every saved score into its Text field. A key that was never saved reads as 0, so an
    /// unplayed location shows "0 planes", "0" or "0:00" instead of a blank.
    /// </summary>
    void checkForScores(){
        // The values are floats, but whole numbers print without decimals, so a saved 12 shows as
        // "12 planes".
        jamaica_cp.text = PlayerPrefs.GetFloat("jamaica_cp").ToString() + " planes";
        newyork_cp.text = PlayerPrefs.GetFloat("newyork_cp").ToString() + " planes";
        ontario_cp.text = PlayerPrefs.GetFloat("ontario_cp").ToString() + " planes";
        rockymt_cp.text = PlayerPrefs.GetFloat("rockymt_cp").ToString() + " planes";
        vancouver_cp.text = PlayerPrefs.GetFloat("vancouver_cp").ToString() + " planes";
        castlegar_cp.text = PlayerPrefs.GetFloat("castlegar_cp").ToString() + " planes";
        losangeles_cp.text = PlayerPrefs.GetFloat("losangeles_cp").ToString() + " planes";
        boston_cp.text = PlayerPrefs.GetFloat("boston_cp").ToString() + " planes";
        seattle_cp.text = PlayerPrefs.GetFloat("seattle_cp").ToString() + " planes";
        gibraltar_cp.text = PlayerPrefs.GetFloat("gibraltar_cp").ToString() + " planes";
        sandiego_cp.text = PlayerPrefs.GetFloat("sandiego_cp").ToString() + " planes";
        dallas_cp.text = PlayerPrefs.GetFloat("dallas_cp").ToString() + " planes";
        
        // Unlike the cp and tt rows, these get no suffix, so only the raw number appears.
        jamaica_bt.text = PlayerPrefs.GetFloat("jamaica_bt").ToString();
        newyork_bt.text = PlayerPrefs.GetFloat("newyork_bt").ToString();
        ontario_bt.text = PlayerPrefs.GetFloat("ontario_bt").ToString();
        rockymt_bt.text = PlayerPrefs.GetFloat("rockymt_bt").ToString();
        vancouver_bt.text = PlayerPrefs.GetFloat("vancouver_bt").ToString();
        castlegar_bt.text = PlayerPrefs.GetFloat("castlegar_bt").ToString();
        losangeles_bt.text = PlayerPrefs.GetFloat("losangeles_bt").ToString();
        boston_bt.text = PlayerPrefs.GetFloat("boston_bt").ToString();
        seattle_bt.text = PlayerPrefs.GetFloat("seattle_bt").ToString();
        gibraltar_bt.text = PlayerPrefs.GetFloat("gibraltar_bt").ToString();
        sandiego_bt.text = PlayerPrefs.GetFloat("sandiego_bt").ToString();
        dallas_bt.text = PlayerPrefs.GetFloat("dallas_bt").ToString();
        
        jamaica_tt.text = PlayerPrefs.GetFloat("jamaica_tt").ToString() + " planes";
        newyork_tt.text = PlayerPrefs.GetFloat("newyork_tt").ToString() + " planes";
        ontario_tt.text = PlayerPrefs.GetFloat("ontario_tt").ToString() + " planes";
        rockymt_tt.text = PlayerPrefs.GetFloat("rockymt_tt").ToString() + " planes";
        vancouver_tt.text = PlayerPrefs.GetFloat("vancouver_tt").ToString() + " planes";
        castlegar_tt.text = PlayerPrefs.GetFloat("castlegar_tt").ToString() + " planes";
        losangeles_tt.text = PlayerPrefs.GetFloat("losangeles_tt").ToString() + " planes";
        boston_tt.text = PlayerPrefs.GetFloat("boston_tt").ToString() + " planes";
        seattle_tt.text = PlayerPrefs.GetFloat("seattle_tt").ToString() + " planes";
        gibraltar_tt.text = PlayerPrefs.GetFloat("gibraltar_tt").ToString() + " planes";
        sandiego_tt.text = PlayerPrefs.GetFloat("sandiego_tt").ToString() + " planes";
        dallas_tt.text = PlayerPrefs.GetFloat("dallas_tt").ToString() + " planes";
        
        // Each time goes through convertTimeForDisplay. A missing key gives 0, which formats as
        // "0:00".
        jamaica_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("jamaica_m100"));
        newyork_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("newyork_m100"));
        ontario_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("ontario_m100"));
        rockymt_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("rockymt_m100"));
        vancouver_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("vancouver_m100"));
        castlegar_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("castlegar_m100"));
        losangeles_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("losangeles_m100"));
        boston_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("boston_m100"));
        seattle_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("seattle_m100"));
        gibraltar_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("gibraltar_m100"));
        sandiego_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("sandiego_m100"));
        dallas_m100.text = convertTimeForDisplay(PlayerPrefs.GetFloat("dallas_m100"));
        
        // The fire times are saved as text that is already formatted, so they are shown as they
        // are. An empty value falls back to "00:00", which has two minute digits, unlike the
        // "0:00" that convertTimeForDisplay gives for zero.
        if(PlayerPrefs.GetString("regFireExtinguishString") != null && PlayerPrefs.GetString("regFireExtinguishString") != ""){
            castlegar_fire_reg.text = PlayerPrefs.GetString("regFireExtinguishString");
        } else{
            castlegar_fire_reg.text = "00:00";
        }
        
        if(PlayerPrefs.GetString("largeFireExtinguishString") != null && PlayerPrefs.GetString("largeFireExtinguishString") != ""){
            castlegar_fire_large.text = PlayerPrefs.GetString("largeFireExtinguishString");
        } else{
            castlegar_fire_large.text = "00:00";
        }
    }

    /// <summary>
    /// Each check compares with exactly 1, so a missing key (read as 0) or any other value leaves
    /// the object active. Objects are only deactivated here and never reactivated, so the final
    /// state also depends on how they are set in the scene.
    /// </summary>
    void checkForAchievements(){
        //********************* ACCIDENT MITIGATION ACHIEVEMENTS ***********************
        if(PlayerPrefs.GetInt("AMjamaica") == 1){
            BWAMjamaica.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMnewyork") == 1){
            BWAMnewyork.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMontario") == 1){
            BWAMontario.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMrockymt") == 1){
            BWAMrockymt.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMvancouver") == 1){
            BWAMvancouver.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMcastlegar") == 1){
            BWAMcastlegar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMlosangeles") == 1){
            BWAMlosangeles.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMboston") == 1){
            BWAMboston.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMseattle") == 1){
            BWAMseattle.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMgibraltar") == 1){
            BWAMgibraltar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMsandiego") == 1){
            BWAMsandiego.SetActive(false);
        }
        if(PlayerPrefs.GetInt("AMdallas") == 1){
            BWAMdallas.SetActive(false);
        }

        //************************* BUILDING TRAFFIC ACHIEVEMENTS ***************************
         if(PlayerPrefs.GetInt("BTjamaica") == 1){
            BWBTjamaica.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTnewyork") == 1){
            BWBTnewyork.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTontario") == 1){
            BWBTontario.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTrockymt") == 1){
            BWBTrockymt.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTvancouver") == 1){
            BWBTvancouver.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTcastlegar") == 1){
            BWBTcastlegar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTlosangeles") == 1){
            BWBTlosangeles.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTboston") == 1){
            BWBTboston.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTseattle") == 1){
            BWBTseattle.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTgibraltar") == 1){
            BWBTgibraltar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTsandiego") == 1){
            BWBTsandiego.SetActive(false);
        }
        if(PlayerPrefs.GetInt("BTdallas") == 1){
            BWBTdallas.SetActive(false);
        }

        //*************************** CONTINUOUS PLAY ACHIEVEMENTS ****************************
         if(PlayerPrefs.GetInt("CPjamaica") == 1){
            BWCPjamaica.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPnewyork") == 1){
            BWCPnewyork.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPontario") == 1){
            BWCPontario.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CProckymt") == 1){
            BWCProckymt.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPvancouver") == 1){
            BWCPvancouver.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPcastlegar") == 1){
            BWCPcastlegar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPlosangeles") == 1){
            BWCPlosangeles.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPboston") == 1){
            BWCPboston.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPseattle") == 1){
            BWCPseattle.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPgibraltar") == 1){
            BWCPgibraltar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPsandiego") == 1){
            BWCPsandiego.SetActive(false);
        }
        if(PlayerPrefs.GetInt("CPdallas") == 1){
            BWCPdallas.SetActive(false);
        }

        //********************* MOVE 100 ACHIEVEMENTS ***********************
        if(PlayerPrefs.GetInt("move100jamaica") == 1){
            BWmove100jamaica.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100newyork") == 1){
            BWmove100newyork.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100ontario") == 1){
            BWmove100ontario.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100rockymt") == 1){
            BWmove100rockymt.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100vancouver") == 1){
            BWmove100vancouver.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100castlegar") == 1){
            BWmove100castlegar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100losangeles") == 1){
            BWmove100losangeles.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100boston") == 1){
            BWmove100boston.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100seattle") == 1){
            BWmove100seattle.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100gibraltar") == 1){
            BWmove100gibraltar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100sandiego") == 1){
            BWmove100sandiego.SetActive(false);
        }
        if(PlayerPrefs.GetInt("move100dallas") == 1){
            BWmove100dallas.SetActive(false);
        }

        //*************************** TIME TRIAL ACHIEVEMENTS ****************************
         if(PlayerPrefs.GetInt("TTjamaica") == 1){
            BWTTjamaica.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTnewyork") == 1){
            BWTTnewyork.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTontario") == 1){
            BWTTontario.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTrockymt") == 1){
            BWTTrockymt.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTvancouver") == 1){
            BWTTvancouver.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTcastlegar") == 1){
            BWTTcastlegar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTlosangeles") == 1){
            BWTTlosangeles.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTboston") == 1){
            BWTTboston.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTseattle") == 1){
            BWTTseattle.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTgibraltar") == 1){
            BWTTgibraltar.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTsandiego") == 1){
            BWTTsandiego.SetActive(false);
        }
        if(PlayerPrefs.GetInt("TTdallas") == 1){
            BWTTdallas.SetActive(false);
        }

        // Achievements saved under plain keys with no location part. crash1 through crash100 are
        // separate flags, so each object is hidden only by its own key and not by a higher one.
        if(PlayerPrefs.GetInt("landing") == 1){
            BWlanding.SetActive(false);
        }
        if(PlayerPrefs.GetInt("takeoff") == 1){
            BWtakeoff.SetActive(false);
        }
        if(PlayerPrefs.GetInt("fire") == 1){
            BWfire.SetActive(false);
        }
        if(PlayerPrefs.GetInt("crash1") == 1){
            BWcrash1.SetActive(false);
        }
        if(PlayerPrefs.GetInt("crash10") == 1){
            BWcrash10.SetActive(false);
        }
        if(PlayerPrefs.GetInt("crash25") == 1){
            BWcrash25.SetActive(false);
        }
        if(PlayerPrefs.GetInt("crash50") == 1){
            BWcrash50.SetActive(false);
        }
        if(PlayerPrefs.GetInt("crash100") == 1){
            BWcrash100.SetActive(false);
        }
    }

    /// <summary>
    /// Turns a number of seconds into "m:ss". Minutes come from flooring time/60 and seconds from
    /// flooring the remainder, so fractions are dropped. For example, 125.7 gives minutes 2 and
    /// seconds 5, shown as "2:05". Minutes are neither padded nor capped at 59, so 3725 shows as
    /// "62:05".
    /// </summary>
    private string convertTimeForDisplay(float time){
        float minutes = Mathf.Floor(time / 60);
        float seconds = Mathf.Floor(time % 60);
        string minutesDisplay = minutes.ToString();
        string secondsDisplay = seconds.ToString();

        // Pads single-digit seconds with a leading zero, so 5 becomes "05" and 0 becomes "00".
        if(seconds < 10)
            secondsDisplay = "0" + seconds.ToString();
        if(seconds == 60){
            minutes += 1;
            minutesDisplay = minutes.ToString();
            secondsDisplay = "00";
        }
            

        return minutesDisplay + ":" + secondsDisplay;
    }

    /// <summary>
    /// Loads by scene name, so the name must match a scene included in the build settings.
    /// </summary>
    public void selectCareerStats()
    {
        SceneManager.LoadScene("CareerStats");
    }

    /// <summary>
    /// Leaves this screen for the ChooseLevel scene, also by name.
    /// </summary>
    public void selectIntro()
    {
        SceneManager.LoadScene("ChooseLevel");
    }
}

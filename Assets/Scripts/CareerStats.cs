/*
 * Fills a career statistics screen with per-airport figures read from PlayerPrefs and with totals
 * taken from the Stats class. On Start, four populate methods read movements, crashes, time and
 * delay values for twelve airports and write formatted text into Inspector-assigned Text fields,
 * and a fifth derives movements per crash from the same values. setBadges then picks a rank and
 * one of five badge objects per airport from its movements count alone. Three display groups read
 * keys under other prefixes (kingston reads jamaica_, toronto reads ontario_, laguardia reads
 * newyork_), so each key string here must match the one written when play is recorded. The two
 * public select methods take no arguments and only load another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;



/// <summary>
/// Keeps no state of its own between calls: every shown value is read fresh from PlayerPrefs or
/// Stats when Start runs.
/// </summary>
public class CareerStats : MonoBehaviour
{
    /// <summary>
    /// The losangeles group has seven Text labels and five badge objects. The labels take the
    /// movement count, crashes, movements per crash, play time, competence score, short rank code
    /// and long rank title. The badges are toggled so one stays visible. Every airport group below
    /// has the same shape, and each field must be assigned in the Inspector, because the populate
    /// methods and badgeSpecs dereference them without null checks.
    /// </summary>
    public Text losangeles_planes;
    public Text losangeles_crashes;
    public Text losangeles_ppc;
    public Text losangeles_time;
    public Text losangeles_competence;
    public Text losangeles_ranklevel;
    public Text losangeles_ranklevelexp;
    public GameObject losangeles_o_badge;
    public GameObject losangeles_p_badge;
    public GameObject losangeles_r_badge;
    public GameObject losangeles_t_badge;
    public GameObject losangeles_b_badge;


    public Text castlegar_planes;
    public Text castlegar_crashes;
    public Text castlegar_ppc;
    public Text castlegar_time;
    public Text castlegar_competence;
    public Text castlegar_ranklevel;
    public Text castlegar_ranklevelexp;
    public GameObject castlegar_o_badge;
    public GameObject castlegar_p_badge;
    public GameObject castlegar_r_badge;
    public GameObject castlegar_t_badge;
    public GameObject castlegar_b_badge;


    /// <summary>
    /// The kingston labels are filled from the jamaica_ PlayerPrefs keys, not from kingston_ keys.
    /// </summary>
    public Text kingston_planes;
    public Text kingston_crashes;
    public Text kingston_ppc;
    public Text kingston_time;
    public Text kingston_competence;
    public Text kingston_ranklevel;
    public Text kingston_ranklevelexp;
    public GameObject kingston_o_badge;
    public GameObject kingston_p_badge;
    public GameObject kingston_r_badge;
    public GameObject kingston_t_badge;
    public GameObject kingston_b_badge;



    /// <summary>
    /// The toronto labels are filled from the ontario_ PlayerPrefs keys.
    /// </summary>
    public Text toronto_planes;
    public Text toronto_crashes;
    public Text toronto_ppc;
    public Text toronto_time;
    public Text toronto_competence;
    public Text toronto_ranklevel;
    public Text toronto_ranklevelexp;
    public GameObject toronto_o_badge;
    public GameObject toronto_p_badge;
    public GameObject toronto_r_badge;
    public GameObject toronto_t_badge;
    public GameObject toronto_b_badge;


    public Text rockymt_planes;
    public Text rockymt_crashes;
    public Text rockymt_ppc;
    public Text rockymt_time;
    public Text rockymt_competence;
    public Text rockymt_ranklevel;
    public Text rockymt_ranklevelexp;
    public GameObject rockymt_o_badge;
    public GameObject rockymt_p_badge;
    public GameObject rockymt_r_badge;
    public GameObject rockymt_t_badge;
    public GameObject rockymt_b_badge;


    /// <summary>
    /// The laguardia labels are filled from the newyork_ PlayerPrefs keys.
    /// </summary>
    public Text laguardia_planes;
    public Text laguardia_crashes;
    public Text laguardia_ppc;
    public Text laguardia_time;
    public Text laguardia_competence;
    public Text laguardia_ranklevel;
    public Text laguardia_ranklevelexp;
    public GameObject laguardia_o_badge;
    public GameObject laguardia_p_badge;
    public GameObject laguardia_r_badge;
    public GameObject laguardia_t_badge;
    public GameObject laguardia_b_badge;


    public Text vancouver_planes;
    public Text vancouver_crashes;
    public Text vancouver_ppc;
    public Text vancouver_time;
    public Text vancouver_competence;
    public Text vancouver_ranklevel;
    public Text vancouver_ranklevelexp;
    public GameObject vancouver_o_badge;
    public GameObject vancouver_p_badge;
    public GameObject vancouver_r_badge;
    public GameObject vancouver_t_badge;
    public GameObject vancouver_b_badge;



    public Text boston_planes;
    public Text boston_crashes;
    public Text boston_ppc;
    public Text boston_time;
    public Text boston_competence;
    public Text boston_ranklevel;
    public Text boston_ranklevelexp;
    public GameObject boston_o_badge;
    public GameObject boston_p_badge;
    public GameObject boston_r_badge;
    public GameObject boston_t_badge;
    public GameObject boston_b_badge;


    public Text seattle_planes;
    public Text seattle_crashes;
    public Text seattle_ppc;
    public Text seattle_time;
    public Text seattle_competence;
    public Text seattle_ranklevel;
    public Text seattle_ranklevelexp;
    public GameObject seattle_o_badge;
    public GameObject seattle_p_badge;
    public GameObject seattle_r_badge;
    public GameObject seattle_t_badge;
    public GameObject seattle_b_badge;


    public Text gibraltar_planes;
    public Text gibraltar_crashes;
    public Text gibraltar_ppc;
    public Text gibraltar_time;
    public Text gibraltar_competence;
    public Text gibraltar_ranklevel;
    public Text gibraltar_ranklevelexp;
    public GameObject gibraltar_o_badge;
    public GameObject gibraltar_p_badge;
    public GameObject gibraltar_r_badge;
    public GameObject gibraltar_t_badge;
    public GameObject gibraltar_b_badge;


    public Text sandiego_planes;
    public Text sandiego_crashes;
    public Text sandiego_ppc;
    public Text sandiego_time;
    public Text sandiego_competence;
    public Text sandiego_ranklevel;
    public Text sandiego_ranklevelexp;
    public GameObject sandiego_o_badge;
    public GameObject sandiego_p_badge;
    public GameObject sandiego_r_badge;
    public GameObject sandiego_t_badge;
    public GameObject sandiego_b_badge;


    public Text dallas_planes;
    public Text dallas_crashes;
    public Text dallas_ppc;
    public Text dallas_time;
    public Text dallas_competence;
    public Text dallas_ranklevel;
    public Text dallas_ranklevelexp;
    public GameObject dallas_o_badge;
    public GameObject dallas_p_badge;
    public GameObject dallas_r_badge;
    public GameObject dallas_t_badge;
    public GameObject dallas_b_badge;

    /// <summary>
    /// The totals row has no rank or badge. Planes, crashes and time come straight from Stats, ppc
    /// is derived from the Stats totals, and competence is the mean of the twelve per-airport
    /// scores.
    /// </summary>
    public Text total_planes;
    public Text total_crashes;
    public Text total_ppc;
    public Text total_time;
    public Text total_competence;


    /// <summary>
    /// Writes fixed movements, crashes and time values under all twelve key prefixes, overwriting
    /// whatever is stored under those keys. No _delay keys are written, so competence for these
    /// values uses whatever delay is already stored, or 0.
    /// </summary>
    private void setDummyValues()
    {
        PlayerPrefs.SetFloat("jamaica_movements", 557);
        PlayerPrefs.SetFloat("newyork_movements", 144);
        PlayerPrefs.SetFloat("ontario_movements", 196);
        PlayerPrefs.SetFloat("losangeles_movements", 29);
        PlayerPrefs.SetFloat("vancouver_movements", 280);
        PlayerPrefs.SetFloat("castlegar_movements", 476);
        PlayerPrefs.SetFloat("rockymt_movements", 396);
        PlayerPrefs.SetFloat("boston_movements", 608);
        // With these values boston through dallas each have 608 movements, which badgeSpecs ranks
        // S5, and 608 / 12 shows as 50.7 per crash.
        PlayerPrefs.SetFloat("seattle_movements", 608);
        PlayerPrefs.SetFloat("gibraltar_movements", 608);
        PlayerPrefs.SetFloat("sandiego_movements", 608);
        PlayerPrefs.SetFloat("dallas_movements", 608);

        PlayerPrefs.SetFloat("jamaica_crashes", 12);
        PlayerPrefs.SetFloat("newyork_crashes", 3);
        PlayerPrefs.SetFloat("ontario_crashes", 4);
        PlayerPrefs.SetFloat("losangeles_crashes", 1);
        PlayerPrefs.SetFloat("vancouver_crashes", 6);
        PlayerPrefs.SetFloat("castlegar_crashes", 10);
        PlayerPrefs.SetFloat("rockymt_crashes", 8);
        PlayerPrefs.SetFloat("boston_crashes", 12);
        PlayerPrefs.SetFloat("seattle_crashes", 12);
        PlayerPrefs.SetFloat("gibraltar_crashes", 12);
        PlayerPrefs.SetFloat("sandiego_crashes", 12);
        PlayerPrefs.SetFloat("dallas_crashes", 12);

        // Times are in seconds, as convertTimeForDisplay reads them; 17710 displays as 04:55:10.
        PlayerPrefs.SetFloat("jamaica_time", 17710);
        PlayerPrefs.SetFloat("newyork_time", 4463);
        PlayerPrefs.SetFloat("ontario_time", 5763);
        PlayerPrefs.SetFloat("losangeles_time", 902);
        PlayerPrefs.SetFloat("vancouver_time", 8312);
        PlayerPrefs.SetFloat("castlegar_time", 14983);
        PlayerPrefs.SetFloat("rockymt_time", 11823);
        PlayerPrefs.SetFloat("boston_time", 18423);
        PlayerPrefs.SetFloat("seattle_time", 18423);
        PlayerPrefs.SetFloat("gibraltar_time", 18423);
        PlayerPrefs.SetFloat("sandiego_time", 18423);
        PlayerPrefs.SetFloat("dallas_time", 18423);


    }

    // Start is called before the first frame update
    void Start()
    {
        // The order of the populate calls does not matter, since each only reads PlayerPrefs or
        // Stats and writes its own labels; setBadges alone writes the rank labels and badges.
        populate_planesMoved();
        populate_crashes();
        populate_planesPerCrash();
        populate_time();
        populate_competence();
        setBadges();
    }

    public void selectIntro()
    {
        // LoadScene by name needs a scene with exactly this name in the build settings, and it
        // replaces the current scene, ending this screen.
        SceneManager.LoadScene("ChooseLevel");
    }

    public void selectExplanation()
    {
        // Same requirement: the scene name must match one in the build settings.
        SceneManager.LoadScene("CareerStatsExplained");
    }

    /// <summary>
    /// Calls badgeSpecs once per airport, passing that airport's badges, its two rank labels and
    /// its movements key. Rank depends only on movements, never on crashes, delays or time.
    /// </summary>
    private void setBadges()
    {
        badgeSpecs(losangeles_o_badge, losangeles_p_badge, losangeles_r_badge, losangeles_t_badge, losangeles_b_badge, losangeles_ranklevel, losangeles_ranklevelexp, "losangeles_movements");
        badgeSpecs(castlegar_o_badge, castlegar_p_badge, castlegar_r_badge, castlegar_t_badge, castlegar_b_badge, castlegar_ranklevel, castlegar_ranklevelexp, "castlegar_movements");
        // kingston is ranked from jamaica_movements, the same key populate_planesMoved shows for
        // it.
        badgeSpecs(kingston_o_badge, kingston_p_badge, kingston_r_badge, kingston_t_badge, kingston_b_badge, kingston_ranklevel, kingston_ranklevelexp, "jamaica_movements");
        // toronto is ranked from ontario_movements.
        badgeSpecs(toronto_o_badge, toronto_p_badge, toronto_r_badge, toronto_t_badge, toronto_b_badge, toronto_ranklevel, toronto_ranklevelexp, "ontario_movements");
        badgeSpecs(rockymt_o_badge, rockymt_p_badge, rockymt_r_badge, rockymt_t_badge, rockymt_b_badge, rockymt_ranklevel, rockymt_ranklevelexp, "rockymt_movements");
        // laguardia is ranked from newyork_movements.
        badgeSpecs(laguardia_o_badge, laguardia_p_badge, laguardia_r_badge, laguardia_t_badge, laguardia_b_badge, laguardia_ranklevel, laguardia_ranklevelexp, "newyork_movements");
        badgeSpecs(vancouver_o_badge, vancouver_p_badge, vancouver_r_badge, vancouver_t_badge, vancouver_b_badge, vancouver_ranklevel, vancouver_ranklevelexp, "vancouver_movements");
        badgeSpecs(boston_o_badge, boston_p_badge, boston_r_badge, boston_t_badge, boston_b_badge, boston_ranklevel, boston_ranklevelexp, "boston_movements");
        badgeSpecs(seattle_o_badge, seattle_p_badge, seattle_r_badge, seattle_t_badge, seattle_b_badge, seattle_ranklevel, seattle_ranklevelexp, "seattle_movements");
        badgeSpecs(gibraltar_o_badge, gibraltar_p_badge, gibraltar_r_badge, gibraltar_t_badge, gibraltar_b_badge, gibraltar_ranklevel, gibraltar_ranklevelexp, "gibraltar_movements");
        badgeSpecs(sandiego_o_badge, sandiego_p_badge, sandiego_r_badge, sandiego_t_badge, sandiego_b_badge, sandiego_ranklevel, sandiego_ranklevelexp, "sandiego_movements");
        badgeSpecs(dallas_o_badge, dallas_p_badge, dallas_r_badge, dallas_t_badge, dallas_b_badge, dallas_ranklevel, dallas_ranklevelexp, "dallas_movements");
    }

    /// <summary>
    /// Shows one tier badge, writes a rank code into rl and a title into rle, all from the
    /// movements float stored under playerPref. Ranks step every 25 movements through five tiers of
    /// five levels (T, P, Q, I, S), 25 ranks in all. For example, 476 passes the 475 test and gives
    /// I5 with the t badge, while 29 gives T2 with o. A key never written reads as 0 and gives T1,
    /// and every value of 600 or more stays S5.
    /// </summary>
    private void badgeSpecs(GameObject o, GameObject p, GameObject r, GameObject t, GameObject b,
        Text rl, Text rle, string playerPref)
    {
        // Hiding all five first means exactly one badge is active after the chain below, whatever
        // state the scene was saved in.
        o.SetActive(false);
        p.SetActive(false);
        r.SetActive(false);
        t.SetActive(false);
        b.SetActive(false);

        // The tests run from the highest threshold down, so the first match is the highest rank
        // reached. Putting a lower threshold earlier would let it catch larger values. Each test
        // rereads the same key.
        if(PlayerPrefs.GetFloat(playerPref) >= 600)
        {
            b.SetActive(true);
            rl.text = "S5";
            rle.text = "SUPERVISOR LVL 5";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 575)
        {
            b.SetActive(true);
            rl.text = "S4";
            rle.text = "SUPERVISOR LVL 4";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 550)
        {
            b.SetActive(true);
            rl.text = "S3";
            rle.text = "SUPERVISOR LVL 3";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 525)
        {
            b.SetActive(true);
            rl.text = "S2";
            rle.text = "SUPERVISOR LVL 2";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 500)
        {
            // 500 is the lowest S threshold, so 500 to 524 gives S1.
            b.SetActive(true);
            rl.text = "S1";
            rle.text = "SUPERVISOR LVL 1";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 475)
        {
            t.SetActive(true);
            rl.text = "I5";
            rle.text = "INSTRUCTOR LVL 5";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 450)
        {
            t.SetActive(true);
            rl.text = "I4";
            rle.text = "INSTRUCTOR LVL 4";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 425)
        {
            t.SetActive(true);
            rl.text = "I3";
            rle.text = "INSTRUCTOR LVL 3";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 400)
        {
            t.SetActive(true);
            rl.text = "I2";
            rle.text = "INSTRUCTOR LVL 2";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 375)
        {
            t.SetActive(true);
            rl.text = "I1";
            rle.text = "INSTRUCTOR LVL 1";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 350)
        {
            r.SetActive(true);
            rl.text = "Q5";
            rle.text = "QUALIFIED LVL 5";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 325)
        {
            r.SetActive(true);
            rl.text = "Q4";
            rle.text = "QUALIFIED LVL 4";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 300)
        {
            r.SetActive(true);
            rl.text = "Q3";
            rle.text = "QUALIFIED LVL 3";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 275)
        {
            r.SetActive(true);
            rl.text = "Q2";
            rle.text = "QUALIFIED LVL 2";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 250)
        {
            r.SetActive(true);
            rl.text = "Q1";
            rle.text = "QUALIFIED LVL 1";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 225)
        {
            // 225 to 249 is the top P rank; 250 moves to the r badge.
            p.SetActive(true);
            rl.text = "P5";
            rle.text = "PROBATION LVL 5";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 200)
        {
            p.SetActive(true);
            rl.text = "P4";
            rle.text = "PROBATION LVL 4";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 175)
        {
            p.SetActive(true);
            rl.text = "P3";
            rle.text = "PROBATION LVL 3";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 150)
        {
            p.SetActive(true);
            rl.text = "P2";
            rle.text = "PROBATION LVL 2";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 125)
        {
            p.SetActive(true);
            rl.text = "P1";
            rle.text = "PROBATION LVL 1";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 100)
        {
            // 100 to 124 is T5; 125 switches from the o badge to p.
            o.SetActive(true);
            rl.text = "T5";
            rle.text = "TRAINEE LVL 5";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 75)
        {
            o.SetActive(true);
            rl.text = "T4";
            rle.text = "TRAINEE LVL 4";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 50)
        {
            o.SetActive(true);
            rl.text = "T3";
            rle.text = "TRAINEE LVL 3";
        }
        else if (PlayerPrefs.GetFloat(playerPref) >= 25)
        {
            o.SetActive(true);
            rl.text = "T2";
            rle.text = "TRAINEE LVL 2";
        }
        else
        {
            // Anything below 25 lands here, including 0 from a missing key and any negative value.
            o.SetActive(true);
            rl.text = "T1";
            rle.text = "TRAINEE LVL 1";
        }

        

    }

    /// <summary>
    /// Formats a count of seconds as HH:MM:SS, adding a whole-day count and "D " once the count
    /// reaches 86400. For example, 90061 seconds is 1 day plus 3661, giving "1D 01:01:01", while
    /// 17710 gives "04:55:10" with no prefix.
    /// </summary>
    public string convertTimeForDisplay(float time)
    {
        string displayTime = "";

        // Only the remainder after whole days goes into the TimeSpan, so Hours stays at 23 or
        // below. Seconds is the whole-second component, so fractions of a second are not shown.
        TimeSpan interval = TimeSpan.FromSeconds(time % 86400);

        // Flooring time / 86400 gives the whole day count; only a count of zero omits the prefix.
        if(Math.Floor(time/86400) == 0)
        {
            displayTime = string.Format("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds);
        }
        else if (Math.Floor(time / 86400) == 1)
        {
            // The one-day and multi-day branches build the same text; for example, 172805 seconds
            // gives "2D 00:00:05".
            displayTime = Math.Floor(time / 86400).ToString() + "D "
                + string.Format("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds);
        }
        else
        {
            displayTime = Math.Floor(time / 86400).ToString() + "D "
                + string.Format("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds);
        }

        

        return displayTime;
    }

    

    private void populate_planesMoved()
    {
        
        // Stored values are floats, so 557 prints as "557", and a fractional value would print
        // with its decimals.
        losangeles_planes.text = PlayerPrefs.GetFloat("losangeles_movements").ToString();
        
        castlegar_planes.text =  PlayerPrefs.GetFloat("castlegar_movements").ToString();
        
        kingston_planes.text = PlayerPrefs.GetFloat("jamaica_movements").ToString();
        
        toronto_planes.text =  PlayerPrefs.GetFloat("ontario_movements").ToString();
        
        rockymt_planes.text = PlayerPrefs.GetFloat("rockymt_movements").ToString();
        
        laguardia_planes.text = PlayerPrefs.GetFloat("newyork_movements").ToString();
        
        vancouver_planes.text = PlayerPrefs.GetFloat("vancouver_movements").ToString();
        
        boston_planes.text = PlayerPrefs.GetFloat("boston_movements").ToString();
        
        seattle_planes.text = PlayerPrefs.GetFloat("seattle_movements").ToString();
        
        gibraltar_planes.text = PlayerPrefs.GetFloat("gibraltar_movements").ToString();
        
        sandiego_planes.text = PlayerPrefs.GetFloat("sandiego_movements").ToString();
        
        dallas_planes.text = PlayerPrefs.GetFloat("dallas_movements").ToString();

        // The total is taken from Stats, not summed from the twelve values above.
        total_planes.text = Stats.getCumulativeMovements().ToString();

    }

    private void populate_crashes()
    {
        
        // Each label shows the raw crash float for that airport's prefix; a missing key shows "0".
        losangeles_crashes.text = PlayerPrefs.GetFloat("losangeles_crashes").ToString();
        
        castlegar_crashes.text =  PlayerPrefs.GetFloat("castlegar_crashes").ToString();
        
        kingston_crashes.text = PlayerPrefs.GetFloat("jamaica_crashes").ToString();
        
        toronto_crashes.text =  PlayerPrefs.GetFloat("ontario_crashes").ToString();
        
        rockymt_crashes.text = PlayerPrefs.GetFloat("rockymt_crashes").ToString();
        
        laguardia_crashes.text = PlayerPrefs.GetFloat("newyork_crashes").ToString();
        
        vancouver_crashes.text = PlayerPrefs.GetFloat("vancouver_crashes").ToString();
        
        boston_crashes.text = PlayerPrefs.GetFloat("boston_crashes").ToString();
        
        seattle_crashes.text = PlayerPrefs.GetFloat("seattle_crashes").ToString();
        
        gibraltar_crashes.text = PlayerPrefs.GetFloat("gibraltar_crashes").ToString();
        
        sandiego_crashes.text = PlayerPrefs.GetFloat("sandiego_crashes").ToString();
        
        dallas_crashes.text = PlayerPrefs.GetFloat("dallas_crashes").ToString();

        // As with movements, the crash total comes from Stats rather than from these twelve reads.
        total_crashes.text = Stats.getCumulativeCrashes().ToString();

    }

    private void populate_planesPerCrash()
    {
       
        // Each call pairs a movements key with the crashes key of the same prefix; 29 movements
        // and 1 crash gives "29.0".
        losangeles_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("losangeles_movements"), PlayerPrefs.GetFloat("losangeles_crashes"));
        
        castlegar_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("castlegar_movements"), PlayerPrefs.GetFloat("castlegar_crashes"));
       
        kingston_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("jamaica_movements"), PlayerPrefs.GetFloat("jamaica_crashes"));
       
        toronto_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("ontario_movements"), PlayerPrefs.GetFloat("ontario_crashes"));
        
        rockymt_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("rockymt_movements"), PlayerPrefs.GetFloat("rockymt_crashes"));
        
        laguardia_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("newyork_movements"), PlayerPrefs.GetFloat("newyork_crashes"));
        
        vancouver_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("vancouver_movements"), PlayerPrefs.GetFloat("vancouver_crashes"));
        
        boston_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("boston_movements"), PlayerPrefs.GetFloat("boston_crashes"));
        
        seattle_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("seattle_movements"), PlayerPrefs.GetFloat("seattle_crashes"));
        
        gibraltar_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("gibraltar_movements"), PlayerPrefs.GetFloat("gibraltar_crashes"));

        sandiego_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("sandiego_movements"), PlayerPrefs.GetFloat("sandiego_crashes"));

        dallas_ppc.text = planesPerCrash_calc(PlayerPrefs.GetFloat("dallas_movements"), PlayerPrefs.GetFloat("dallas_crashes"));

        // Built from the Stats totals, this is the overall movements per crash, not the mean of
        // the twelve per-airport ratios.
        total_ppc.text = planesPerCrash_calc(Stats.getCumulativeMovements(), Stats.getCumulativeCrashes());

    }

    /// <summary>
    /// Returns movements per crash as text with one decimal place. Zero movements returns "0"
    /// before any division. Zero crashes is treated as one crash, so 608 movements and 0 crashes
    /// gives "608.0", while 557 with 12 crashes gives "46.4". F1 formats with the current culture,
    /// so the decimal separator can be a comma.
    /// </summary>
    private string planesPerCrash_calc(float movements, float crashes)
    {
        if(movements == 0)
        {
            return "0";
        }
        else if (crashes == 0)
        {
            // Without this, float division by zero would give Infinity instead of a number.
            crashes = 1;
        }

        return ((movements / crashes)).ToString("F1");
    }

    private void populate_time()
    {
      
        // convertTimeForDisplay expects seconds; a key never written reads as 0 and shows
        // "00:00:00".
        losangeles_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("losangeles_time"));
       
        castlegar_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("castlegar_time"));

        kingston_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("jamaica_time"));
       
        toronto_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("ontario_time"));
       
        rockymt_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("rockymt_time"));
        
        laguardia_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("newyork_time"));
       
        vancouver_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("vancouver_time"));
       
        boston_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("boston_time"));
       
        seattle_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("seattle_time"));
        
        gibraltar_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("gibraltar_time"));

        sandiego_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("sandiego_time"));

        dallas_time.text = convertTimeForDisplay(PlayerPrefs.GetFloat("dallas_time"));

        // Stats already returns a string here, so the total does not pass through
        // convertTimeForDisplay.
        total_time.text = Stats.getCumulativeTime();

    }

    private void populate_competence()
    {
        
        // Each score is shown with one decimal; a _delay key that has never been written reads as
        // 0 and subtracts nothing.
        losangeles_competence.text = competenceCalulation(PlayerPrefs.GetFloat("losangeles_movements"), PlayerPrefs.GetFloat("losangeles_crashes"), PlayerPrefs.GetFloat("losangeles_delay")).ToString("F1");
        
        castlegar_competence.text = competenceCalulation(PlayerPrefs.GetFloat("castlegar_movements"), PlayerPrefs.GetFloat("castlegar_crashes"),
            PlayerPrefs.GetFloat("castlegar_delay")).ToString("F1");
        
        kingston_competence.text = competenceCalulation(PlayerPrefs.GetFloat("jamaica_movements"), PlayerPrefs.GetFloat("jamaica_crashes"), PlayerPrefs.GetFloat("jamaica_delay")).ToString("F1");
       
        toronto_competence.text = competenceCalulation(PlayerPrefs.GetFloat("ontario_movements"), PlayerPrefs.GetFloat("ontario_crashes"), PlayerPrefs.GetFloat("ontario_delay")).ToString("F1");
        
        rockymt_competence.text = competenceCalulation(PlayerPrefs.GetFloat("rockymt_movements"), PlayerPrefs.GetFloat("rockymt_crashes"), PlayerPrefs.GetFloat("rockymt_delay")).ToString("F1");
        
        laguardia_competence.text = competenceCalulation(PlayerPrefs.GetFloat("newyork_movements"), PlayerPrefs.GetFloat("newyork_crashes"), PlayerPrefs.GetFloat("newyork_delay")).ToString("F1");
       
        vancouver_competence.text = competenceCalulation(PlayerPrefs.GetFloat("vancouver_movements"), PlayerPrefs.GetFloat("vancouver_crashes"), PlayerPrefs.GetFloat("vancouver_delay")).ToString("F1");
       
        boston_competence.text = competenceCalulation(PlayerPrefs.GetFloat("boston_movements"), PlayerPrefs.GetFloat("boston_crashes"), PlayerPrefs.GetFloat("boston_delay")).ToString("F1");
       
        seattle_competence.text = competenceCalulation(PlayerPrefs.GetFloat("seattle_movements"), PlayerPrefs.GetFloat("seattle_crashes"), PlayerPrefs.GetFloat("seattle_delay")).ToString("F1");

        gibraltar_competence.text = competenceCalulation(PlayerPrefs.GetFloat("gibraltar_movements"), PlayerPrefs.GetFloat("gibraltar_crashes"), PlayerPrefs.GetFloat("gibraltar_delay")).ToString("F1");

        sandiego_competence.text = competenceCalulation(PlayerPrefs.GetFloat("sandiego_movements"), PlayerPrefs.GetFloat("sandiego_crashes"), PlayerPrefs.GetFloat("sandiego_delay")).ToString("F1");

        dallas_competence.text = competenceCalulation(PlayerPrefs.GetFloat("dallas_movements"), PlayerPrefs.GetFloat("dallas_crashes"), PlayerPrefs.GetFloat("dallas_delay")).ToString("F1");

        // The total is the unweighted mean of the twelve per-airport scores, each computed again
        // here, so an airport with little play counts as much as a busy one. An airport with no
        // data scores 100, because its movements are raised to 100 with no crashes, so twelve
        // empty airports give 100.0.
        total_competence.text = ((competenceCalulation(PlayerPrefs.GetFloat("losangeles_movements"), PlayerPrefs.GetFloat("losangeles_crashes"), PlayerPrefs.GetFloat("losangeles_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("castlegar_movements"), PlayerPrefs.GetFloat("castlegar_crashes"), PlayerPrefs.GetFloat("castlegar_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("jamaica_movements"), PlayerPrefs.GetFloat("jamaica_crashes"), PlayerPrefs.GetFloat("jamaica_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("ontario_movements"), PlayerPrefs.GetFloat("ontario_crashes"), PlayerPrefs.GetFloat("ontario_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("rockymt_movements"), PlayerPrefs.GetFloat("rockymt_crashes"), PlayerPrefs.GetFloat("rockymt_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("newyork_movements"), PlayerPrefs.GetFloat("newyork_crashes"), PlayerPrefs.GetFloat("newyork_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("vancouver_movements"), PlayerPrefs.GetFloat("vancouver_crashes"), PlayerPrefs.GetFloat("vancouver_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("seattle_movements"), PlayerPrefs.GetFloat("seattle_crashes"), PlayerPrefs.GetFloat("seattle_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("gibraltar_movements"), PlayerPrefs.GetFloat("gibraltar_crashes"), PlayerPrefs.GetFloat("gibraltar_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("sandiego_movements"), PlayerPrefs.GetFloat("sandiego_crashes"), PlayerPrefs.GetFloat("sandiego_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("dallas_movements"), PlayerPrefs.GetFloat("dallas_crashes"), PlayerPrefs.GetFloat("dallas_delay")) +
            competenceCalulation(PlayerPrefs.GetFloat("boston_movements"), PlayerPrefs.GetFloat("boston_crashes"), PlayerPrefs.GetFloat("boston_delay")))
            /12).ToString("F1");
    }
    

        /// <summary>
        /// Scores one airport from 0 to 100. Each movement adds 1, each crash subtracts 40 and each
        /// unit of delay subtracts 1, then returnAsSmoothedPercentage rescales the result. For
        /// example, 557 movements, 12 crashes and no delay give 557 - 480 = 77, then (77 + 100) *
        /// 0.5 = 88.5. With 29 movements and 1 crash, the count is raised to 100, giving 100 - 40 =
        /// 60, then 80.
        /// </summary>
        private float competenceCalulation(float movements, float crashes, float delays)
    {
        // Minimum # of movements
        if(movements < 100)
        {
            // Any count under 100 is scored as 100, so with no crashes or delay such an airport
            // scores the full 100 after smoothing.
            movements = 100;
        }

        // One crash costs as much as 40 movements earn, and one delay unit as much as one
        // movement.
        float kappa_c = 40;
        float kappa_d = 1;

        // The raw score can go negative; 100 movements with 6 crashes gives 100 - 240 = -140.
        float competence = (movements*1) - (crashes*kappa_c) - (delays*kappa_d);

        return returnAsSmoothedPercentage(competence, movements);

    }

    /// <summary>
    /// Maps a raw score onto 0..100 by adding 100, halving and clamping. A raw score of -100 or
    /// less maps to 0, 0 maps to 50, and 100 or more maps to 100. Returns 0 when movements is zero;
    /// otherwise movements does not affect the result.
    /// </summary>
    private float returnAsSmoothedPercentage(float comp, float movements)
    {
        if(movements == 0) { return 0; }

        // For example, comp 77 gives 88.5, and comp -140 gives -20, which the next lines clamp to
        // 0.
        float newComp = (comp + 100) * 0.5f;

        // Clamping both ends keeps the score in 0..100 however large the crash or delay counts
        // are, which also bounds the mean shown in total_competence.
        if(newComp > 100) { newComp = 100; }
        if(newComp < 0) { newComp = 0; }

        return newComp;
    }
}

/*
 * Drives spinning engine parts on an aircraft model. A repeating timer ramps two speed values up
 * or down according to a start/stop state, then turns the engine transforms by those speeds on
 * each tick. startEngine brings up the first speed alone; once it reaches operatingSpeed the state
 * moves on and the second speed ramps too, while stopEngine winds both back toward zero. Engines
 * one and three follow speed1, engines two and four follow speed2. failNumberTwo and fixNumberTwo
 * pull the second speed down or let it recover while both are running.
 */
using UnityEngine;

public class Engine : MonoBehaviour
{
public bool testMode;
public bool numberTwoFailed;




    /// <summary>
    /// Chooses the local axis passed to Transform.Rotate; the _rev values negate the speed so the
    /// parts turn the other way.
    /// </summary>
    public SpinDirection spinDirection;
    public enum SpinDirection { x, y, z, x_rev, y_rev, z_rev };

    public EngineStatus engineStatus;
    /// <summary>
    /// start1 ramps only speed1, startBoth also ramps speed2, and stop ramps both toward zero.
    /// </summary>
    public enum EngineStatus { start1, startBoth, stop };


    /// <summary>
    /// Rotation rates, multiplied by Time.deltaTime before each Rotate call; speed1 feeds engines
    /// one and three, speed2 feeds engines two and four.
    /// </summary>
    public float speed1;
    public float speed2;

    public float operatingSpeed;
    /// <summary>
    /// Amount added to or taken from a speed on each tick of spin.
    /// </summary>
    public float accelerateSpeed;


    public GameObject numberOneEngine;
    public GameObject numberTwoEngine;
    public GameObject numberThreeEngine;
    public GameObject numberFourEngine;


    public Aircraft aircraft;

    private void Awake()
    {
        testMode = false;
        operatingSpeed = 1500f;
        accelerateSpeed = 1.5f;
        speed1 = 0f;
        speed2 = 0f;
        engineStatus = EngineStatus.stop;
        // spin runs every 0.03 s from here on, whatever the state. At 1.5 per tick a speed climbs
        // from 0 to 1500 in 1000 ticks, which is about 30 s.
        InvokeRepeating("spin", .03f, .03f);
    }

    public void startEngine(Aircraft ac)
    {
        // The aircraft reference is only stored here.
        aircraft = ac;
        leftEngineSpoolSound();
        // Only speed1 ramps at first; spin moves the state to startBoth once speed1 reaches
        // operatingSpeed.
        engineStatus = EngineStatus.start1;


    }


   public void leftEngineSpoolSound()
    {
    }

    public void rightEngineSpoolSound()
    {
    }

    public void stopEngine()
    {
        // Both speeds then fall by accelerateSpeed per tick until each is clamped at zero.
        engineStatus = EngineStatus.stop;
    }

    public void failNumberTwo()
    {
        // Has effect only while engineStatus is startBoth, because spin reads it in that branch
        // alone.
        numberTwoFailed = true;
    }

    public void fixNumberTwo()
    {
        numberTwoFailed = false;
    }


    void spin()
    {
        if (engineStatus == EngineStatus.start1)
        {
            if(speed1 < operatingSpeed)
            {
                speed1 += accelerateSpeed;
            } else
            {
                // The state changes on the same tick. Because the next check is a separate if, the
                // startBoth branch also runs in this call.
                rightEngineSpoolSound();
                engineStatus = EngineStatus.startBoth;
            }
        }

        if (engineStatus == EngineStatus.startBoth)
        {
            if (speed2 < operatingSpeed)
            {
                speed2 += accelerateSpeed;
            }

            // A failed engine loses twice accelerateSpeed per tick. Below operatingSpeed the ramp
            // above still adds 1.5, so the net fall is 1.5 per tick; at or above operatingSpeed
            // the fall is 3. speed1 is untouched, so engines one and three keep turning.
            if (numberTwoFailed) {

                if (speed2 > 0f)
                {
                    speed2 -= (accelerateSpeed * 2);
                }
                else
                {
                    speed2 = 0f;
                }
            }
        }

        // Each speed shrinks separately and is set to exactly 0 once it is no longer positive.
        if (engineStatus == EngineStatus.stop)
        {
            if (speed1 >0f)
            {
                speed1 -= accelerateSpeed;
            } else
            {
                speed1 = 0f;
            }

            if (speed2 > 0f)
            {
                speed2 -= accelerateSpeed;
            }
            else
            {
                speed2 = 0f;
            }
        }

        switch (spinDirection)
        {
            case SpinDirection.x:
                numberOneEngine.transform.Rotate(speed1 * Time.deltaTime, 0, 0);
                numberTwoEngine.transform.Rotate(speed2 * Time.deltaTime, 0, 0);
                // Engines three and four are optional and skipped when unset; engines one and two
                // are used with no null check in every case.
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate(speed1 * Time.deltaTime, 0, 0);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate(speed2 * Time.deltaTime, 0, 0);
                }
                break;
            case SpinDirection.x_rev:
                // The _rev cases repeat the pattern above with each speed negated.
                numberOneEngine.transform.Rotate((speed1 * -1) * Time.deltaTime, 0, 0);
                numberTwoEngine.transform.Rotate((speed2 * -1) * Time.deltaTime, 0, 0);
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate((speed1 * -1) * Time.deltaTime, 0, 0);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate((speed2 * -1) * Time.deltaTime, 0, 0);
                }
                break;
            case SpinDirection.y:
                numberOneEngine.transform.Rotate(0, speed1 * Time.deltaTime, 0);
                numberTwoEngine.transform.Rotate(0, speed2 * Time.deltaTime, 0);
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate(0, speed1 * Time.deltaTime, 0);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate(0, speed2 * Time.deltaTime, 0);
                }
                break;
            case SpinDirection.y_rev:
                numberOneEngine.transform.Rotate(0, (speed1 * -1) * Time.deltaTime, 0);
                numberTwoEngine.transform.Rotate(0, (speed2 * -1) * Time.deltaTime, 0);
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate(0, (speed1 * -1) * Time.deltaTime, 0);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate(0, (speed2 * -1) * Time.deltaTime, 0);
                }
                break;
            case SpinDirection.z:
                numberOneEngine.transform.Rotate(0, 0, speed1 * Time.deltaTime);
                numberTwoEngine.transform.Rotate(0, 0, speed2 * Time.deltaTime);
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate(0, 0, speed1 * Time.deltaTime);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate(0, 0, speed2 * Time.deltaTime);
                }
                break;
            case SpinDirection.z_rev:
                numberOneEngine.transform.Rotate(0, 0, (speed1 * -1) * Time.deltaTime);
                numberTwoEngine.transform.Rotate(0, 0, (speed2 * -1) * Time.deltaTime);
                if (numberThreeEngine != null)
                {
                    numberThreeEngine.transform.Rotate(0, 0, (speed1 * -1) * Time.deltaTime);
                }
                if (numberFourEngine != null)
                {
                    numberFourEngine.transform.Rotate(0, 0, (speed2 * -1) * Time.deltaTime);
                }
                break;

        }

    }
}

/*
 * Animates a set of landing-gear legs and their doors by turning each assigned Transform one
 * degree per step, 90 steps in a row with a 0.03 second pause between steps. raise moves the legs
 * first and then the doors, and hides each part's GameObject when its phase ends. lower does the
 * reverse: it shows and turns back the doors first, then shows and extends the legs. All four
 * coroutines share the moving flag. raise and lower refuse to start while it is set, and only the
 * last phase of each sequence clears it. In test mode each finished sequence schedules the
 * opposite one a second later, so the gear cycles on its own.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Every part is optional, because each Transform and GameObject reference is null-checked before
/// use. An aircraft with fewer legs or doors can leave the unused fields empty in the Inspector.
/// </summary>
public class MoveLandingGear : MonoBehaviour
{
    /// <summary>
    /// Holds the requested position, not the animated one: raise and lower flip it as soon as they
    /// start the first coroutine, so during the animation it already shows the target. Its starting
    /// value must match the pose the model is built in, because raise returns at once when it reads
    /// up and lower returns at once when it reads down.
    /// </summary>
    public GearPosition gearPosition = GearPosition.down;
    public enum GearPosition
    {
        up,
        down
    }
    /// <summary>
    /// Selects the local axis and direction of each part's turn. When raising, x turns about
    /// negative X (Vector3.left), while y and z turn about positive Y and Z. Each _rev entry uses
    /// the opposite vector. Lowering always applies the negation of the raising vector, so a full
    /// raise followed by a lower returns the part to its start.
    /// </summary>
    public enum LandingGearAxis
    {
        x,
        y,
        z,
        x_rev,
        y_rev,
        z_rev
    }
    /// <summary>
    /// When set, left gear 1 is not rotated while raising or lowering and is not reactivated when
    /// lowering, though the raise phase still deactivates its GameObject. Since both directions
    /// skip its rotation, its angle stays where it was.
    /// </summary>
    public bool gearFailure;
    /// <summary>
    /// Starts a raise in Start and makes each finished sequence call the opposite method one second
    /// later through Invoke.
    /// </summary>
    public bool testMode;
    /// <summary>
    /// Keeps sequences from overlapping. It is set by raise and lower and cleared only by
    /// raiseTheDoors, lowerTheLandingGear and OnDisable. A second coroutine chain running alongside
    /// the first would add its own one-degree steps, and the parts would end past their intended
    /// angles.
    /// </summary>
    private bool moving;
    /// <summary>
    /// Leg Transforms turned during the gear phases; a null entry simply skips that leg.
    /// </summary>
    public Transform frontGear;
    public Transform leftGear1;
    public Transform leftGear2;
    public Transform rightGear1;
    public Transform rightGear2;

    /// <summary>
    /// Door Transforms turned during the door phases, after the legs when raising and before them
    /// when lowering.
    /// </summary>
    public Transform frontLeftDoor;
    public Transform frontRightDoor;
    public Transform leftDoor1;
    public Transform leftDoor2;
    public Transform rightDoor1;
    public Transform rightDoor2;

    /// <summary>
    /// Leg objects hidden when the raise gear phase ends and shown again at the start of the lower
    /// gear phase. They are separate references from the Transforms, so the hidden object need not
    /// be the one that turns.
    /// </summary>
    public GameObject frontGear_go;
    public GameObject leftGear1_go;
    public GameObject leftGear2_go;
    public GameObject rightGear1_go;
    public GameObject rightGear2_go;

    /// <summary>
    /// Door objects hidden after the doors finish raising and shown again before they start
    /// lowering, so they are visible for the whole of each door animation.
    /// </summary>
    public GameObject frontLeftDoor_go;
    public GameObject frontRightDoor_go;
    public GameObject leftDoor1_go;
    public GameObject leftDoor2_go;
    public GameObject rightDoor1_go;
    public GameObject rightDoor2_go;

    /// <summary>
    /// Per-part axis choices; each Transform reads only its own entry, both when raising and when
    /// lowering.
    /// </summary>
    public LandingGearAxis frontGear_Axis;
    public LandingGearAxis leftGear1_Axis;
    public LandingGearAxis leftGear2_Axis;
    public LandingGearAxis rightGear1_Axis;
    public LandingGearAxis rightGear2_Axis;
    public LandingGearAxis frontLeftDoor_Axis;
    public LandingGearAxis frontRightDoor_Axis;
    public LandingGearAxis leftDoor1_Axis;
    public LandingGearAxis leftDoor2_Axis;
    public LandingGearAxis rightDoor1_Axis;
    public LandingGearAxis rightDoor2_Axis;
    /// <summary>
    /// With testMode set, begins the automatic raise-lower cycle as soon as the object starts;
    /// gearPosition must be down for this first raise to run.
    /// </summary>
    void Start()
    {
        if (testMode)
            raise();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Deactivating the GameObject stops its running coroutines, so the final step that clears
    /// moving would never run. Clearing the flag here lets raise and lower work again after the
    /// object is re-enabled. Any partial rotation and the already flipped gearPosition stay as they
    /// are.
    /// </summary>
    void OnDisable()
    {
        moving = false;
    }

    /// <summary>
    /// Does nothing when the gear is already up or any sequence is running. Otherwise it sets
    /// moving before starting the coroutine, so a second call in the same frame is refused.
    /// </summary>
    public void raise()
    {
        if (gearPosition == GearPosition.up || moving)
            return;
        moving = true;
        // Legs go first; raiseTheLandingGear starts the door phase itself after its last step.
        StartCoroutine(raiseTheLandingGear(90));
        // StartCoroutine has already run the coroutine up to its first yield, so the first
        // one-degree step happens before this assignment.
        gearPosition = GearPosition.up;
    }

    /// <summary>
    /// Mirror of raise: it is refused when the gear is down or moving and starts with the doors.
    /// lowerTheDoors later chains to lowerTheLandingGear.
    /// </summary>
    public void lower()
    {
        if (gearPosition == GearPosition.down || moving)
            return;
        moving = true;
        StartCoroutine(lowerTheDoors(90));
        gearPosition = GearPosition.down;
    }

    /// <summary>
    /// Turns every assigned leg one degree per step for number steps, so with 90 each leg ends 90
    /// degrees from where it began, taking at least 90 × 0.03 = 2.7 seconds. Rotate with a bare
    /// vector turns about the part's local axes. With number 0 the loop never runs, so the door
    /// phase never starts and moving stays set.
    /// </summary>
    IEnumerator raiseTheLandingGear(int number)
    {
        // The per-step angle is fixed by the unit vectors, so the step count sets both the final
        // angle and the duration. For example, 45 steps give 45 degrees in about 1.35 seconds.
        for (int i = 0; i < number; i++)
        {
            if (frontGear != null)
            {
                // Each switch maps the configured axis to a unit Euler vector; its length of 1 is
                // what makes each step exactly one degree.
                switch (frontGear_Axis)
                {
                    case LandingGearAxis.x:
                        frontGear.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        frontGear.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        frontGear.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        frontGear.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        frontGear.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        frontGear.Rotate(Vector3.back);
                        break;
                }
            }
            // Only left gear 1 honours gearFailure; the other legs always move.
            if ((leftGear1 != null) && (!gearFailure))
            {
                switch (leftGear1_Axis)
                {
                    case LandingGearAxis.x:
                        leftGear1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        leftGear1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        leftGear1.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        leftGear1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        leftGear1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        leftGear1.Rotate(Vector3.back);
                        break;
                }
            }
            if (leftGear2 != null)
            {
                switch (leftGear2_Axis)
                {
                    case LandingGearAxis.x:
                        leftGear2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        leftGear2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        leftGear2.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        leftGear2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        leftGear2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        leftGear2.Rotate(Vector3.back);
                        break;
                }
            }
            if (rightGear1 != null)
            {
                switch (rightGear1_Axis)
                {
                    case LandingGearAxis.x:
                        rightGear1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        rightGear1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        rightGear1.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        rightGear1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        rightGear1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        rightGear1.Rotate(Vector3.back);
                        break;
                }
            }
            if (rightGear2 != null)
            {
                switch (rightGear2_Axis)
                {
                    case LandingGearAxis.x:
                        rightGear2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        rightGear2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        rightGear2.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        rightGear2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        rightGear2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        rightGear2.Rotate(Vector3.back);
                        break;
                }
            }
            // The wait comes before the last-step check, so the handoff below happens 0.03 seconds
            // after the final rotation. WaitForSeconds uses scaled time, so a Time.timeScale of
            // zero pauses the animation.
            yield return new WaitForSeconds(.03f);
            // True only on the last pass (i = 89 when number is 90). The doors start here and the
            // legs are hidden, while moving stays set for the door phase.
            if (i + 1 == number)
            {
                // The door coroutine runs on its own; this one ends right after this block when
                // the loop exits.
                StartCoroutine(raiseTheDoors(90));
                if (frontGear_go != null)
                    frontGear_go.SetActive(false);
                if (leftGear1_go != null)
                    leftGear1_go.SetActive(false);
                if (rightGear1_go != null)
                    rightGear1_go.SetActive(false);
                if (leftGear2_go != null)
                    leftGear2_go.SetActive(false);
                if (rightGear2_go != null)
                    rightGear2_go.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Uses the same stepping as the leg phase, applied to the six door Transforms. As the last
    /// phase of a raise, it releases moving when done.
    /// </summary>
    IEnumerator raiseTheDoors(int number)
    {
        for (int i = 0; i < number; i++)
        {
            if (frontLeftDoor != null)
            {
                switch (frontLeftDoor_Axis)
                {
                    case LandingGearAxis.x:
                        frontLeftDoor.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        frontLeftDoor.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        frontLeftDoor.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        frontLeftDoor.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        frontLeftDoor.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        frontLeftDoor.Rotate(Vector3.back);
                        break;
                }
            }
            if (frontRightDoor != null)
            {
                switch (frontRightDoor_Axis)
                {
                    case LandingGearAxis.x:
                        frontRightDoor.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        frontRightDoor.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        frontRightDoor.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        frontRightDoor.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        frontRightDoor.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        frontRightDoor.Rotate(Vector3.back);
                        break;
                }
            }
            if (leftDoor1 != null)
            {
                switch (leftDoor1_Axis)
                {
                    case LandingGearAxis.x:
                        leftDoor1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        leftDoor1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        leftDoor1.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        leftDoor1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        leftDoor1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        leftDoor1.Rotate(Vector3.back);
                        break;
                }
            }
            if (leftDoor2 != null)
            {
                switch (leftDoor2_Axis)
                {
                    case LandingGearAxis.x:
                        leftDoor2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        leftDoor2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        leftDoor2.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        leftDoor2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        leftDoor2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        leftDoor2.Rotate(Vector3.back);
                        break;
                }
            }
            if (rightDoor1 != null)
            {
                switch (rightDoor1_Axis)
                {
                    case LandingGearAxis.x:
                        rightDoor1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        rightDoor1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        rightDoor1.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        rightDoor1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        rightDoor1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        rightDoor1.Rotate(Vector3.back);
                        break;
                }
            }
            if (rightDoor2 != null)
            {
                switch (rightDoor2_Axis)
                {
                    case LandingGearAxis.x:
                        rightDoor2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y:
                        rightDoor2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z:
                        rightDoor2.Rotate(Vector3.forward);
                        break;
                    case LandingGearAxis.x_rev:
                        rightDoor2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y_rev:
                        rightDoor2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z_rev:
                        rightDoor2.Rotate(Vector3.back);
                        break;
                }
            }
            // Same 0.03 second pacing as the leg phase, so the doors take at least another 2.7
            // seconds with 90 steps.
            yield return new WaitForSeconds(.03f);
            if (i + 1 == number)
            {
                // Cleared before the test-mode Invoke so that lower, called a second later, passes
                // its moving check.
                moving = false;
                if (testMode)
                    Invoke("lower", 1f);
                // Doors are hidden only after they have finished turning, which is the final state
                // of a raise.
                if (frontLeftDoor_go != null)
                    frontLeftDoor_go.SetActive(false);
                if (frontRightDoor_go != null)
                    frontRightDoor_go.SetActive(false);
                if (leftDoor1_go != null)
                    leftDoor1_go.SetActive(false);
                if (rightDoor1_go != null)
                    rightDoor1_go.SetActive(false);
                if (leftDoor2_go != null)
                    leftDoor2_go.SetActive(false);
                if (rightDoor2_go != null)
                    rightDoor2_go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Final phase of lowering: it shows the legs before the first step so they are visible while
    /// extending, then turns each one opposite to its raising direction for number steps.
    /// </summary>
    IEnumerator lowerTheLandingGear(int number)
    {
        if (frontGear_go != null)
            frontGear_go.SetActive(true);
        // With gearFailure set, left gear 1 stays hidden, matching its skipped rotation below.
        if ((leftGear1_go != null) && (!gearFailure))
            leftGear1_go.SetActive(true);
        if (rightGear1_go != null)
            rightGear1_go.SetActive(true);
        if (leftGear2_go != null)
            leftGear2_go.SetActive(true);
        if (rightGear2_go != null)
            rightGear2_go.SetActive(true);

        for (int i = 0; i < number; i++)
        {
            if (frontGear != null)
            {
                switch (frontGear_Axis)
                {
                    case LandingGearAxis.x:
                        // Lowering applies the negation of each raising vector. For x, raising
                        // applied Vector3.left 90 times (−90° about local X) and this applies
                        // Vector3.right 90 times (+90°), netting zero.
                        frontGear.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        frontGear.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        frontGear.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        frontGear.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        frontGear.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        frontGear.Rotate(Vector3.forward);
                        break;
                }
            }
            if ((leftGear1 != null) && (!gearFailure))
            {
                switch (leftGear1_Axis)
                {
                    case LandingGearAxis.x:
                        leftGear1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        leftGear1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        leftGear1.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        leftGear1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        leftGear1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        leftGear1.Rotate(Vector3.forward);
                        break;
                }
            }
            if (leftGear2 != null)
            {
                switch (leftGear2_Axis)
                {
                    case LandingGearAxis.x:
                        leftGear2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        leftGear2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        leftGear2.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        leftGear2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        leftGear2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        leftGear2.Rotate(Vector3.forward);
                        break;
                }
            }
            if (rightGear1 != null)
            {
                switch (rightGear1_Axis)
                {
                    case LandingGearAxis.x:
                        rightGear1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        rightGear1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        rightGear1.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        rightGear1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        rightGear1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        rightGear1.Rotate(Vector3.forward);
                        break;
                }
            }
            if (rightGear2 != null)
            {
                switch (rightGear2_Axis)
                {
                    case LandingGearAxis.x:
                        rightGear2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        rightGear2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        rightGear2.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        rightGear2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        rightGear2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        rightGear2.Rotate(Vector3.forward);
                        break;
                }
            }
            yield return new WaitForSeconds(.03f);
            // Clearing moving on the last step ends the lowering sequence; gearPosition already
            // reads down, set by lower.
            if (i + 1 == number)
                moving = false;
            // Again an Invoke by method name; raise is accepted because moving was cleared just
            // above.
            if ((i + 1 == number) && (testMode))
                Invoke("raise", 1f);
        }
    }
    /// <summary>
    /// First phase of lowering: shows all door objects, turns the doors back toward their start,
    /// and on the last step hands over to the leg phase without clearing moving.
    /// </summary>
    IEnumerator lowerTheDoors(int number)
    {
        if (frontLeftDoor_go != null)
            frontLeftDoor_go.SetActive(true);
        if (frontRightDoor_go != null)
            frontRightDoor_go.SetActive(true);
        if (leftDoor1_go != null)
            leftDoor1_go.SetActive(true);
        if (rightDoor1_go != null)
            rightDoor1_go.SetActive(true);
        if (leftDoor2_go != null)
            leftDoor2_go.SetActive(true);
        if (rightDoor2_go != null)
            rightDoor2_go.SetActive(true);

        // Runs the 90 steps passed by lower, each door turning by the negation of its raising
        // vector.
        for (int i = 0; i < number; i++)
        {
            if (frontLeftDoor != null)
            {
                switch (frontLeftDoor_Axis)
                {
                    case LandingGearAxis.x:
                        frontLeftDoor.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        frontLeftDoor.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        frontLeftDoor.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        frontLeftDoor.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        frontLeftDoor.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        frontLeftDoor.Rotate(Vector3.forward);
                        break;
                }
            }
            if (frontRightDoor != null)
            {
                switch (frontRightDoor_Axis)
                {
                    case LandingGearAxis.x:
                        frontRightDoor.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        frontRightDoor.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        frontRightDoor.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        frontRightDoor.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        frontRightDoor.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        frontRightDoor.Rotate(Vector3.forward);
                        break;
                }
            }
            if (leftDoor1 != null)
            {
                switch (leftDoor1_Axis)
                {
                    case LandingGearAxis.x:
                        leftDoor1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        leftDoor1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        leftDoor1.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        leftDoor1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        leftDoor1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        leftDoor1.Rotate(Vector3.forward);
                        break;
                }
            }
            if (leftDoor2 != null)
            {
                switch (leftDoor2_Axis)
                {
                    case LandingGearAxis.x:
                        leftDoor2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        leftDoor2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        leftDoor2.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        leftDoor2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        leftDoor2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        leftDoor2.Rotate(Vector3.forward);
                        break;
                }
            }
            if (rightDoor1 != null)
            {
                switch (rightDoor1_Axis)
                {
                    case LandingGearAxis.x:
                        rightDoor1.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        rightDoor1.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        rightDoor1.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        rightDoor1.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        rightDoor1.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        rightDoor1.Rotate(Vector3.forward);
                        break;
                }
            }
            if (rightDoor2 != null)
            {
                switch (rightDoor2_Axis)
                {
                    case LandingGearAxis.x:
                        rightDoor2.Rotate(Vector3.right);
                        break;
                    case LandingGearAxis.y:
                        rightDoor2.Rotate(Vector3.down);
                        break;
                    case LandingGearAxis.z:
                        rightDoor2.Rotate(Vector3.back);
                        break;
                    case LandingGearAxis.x_rev:
                        rightDoor2.Rotate(Vector3.left);
                        break;
                    case LandingGearAxis.y_rev:
                        rightDoor2.Rotate(Vector3.up);
                        break;
                    case LandingGearAxis.z_rev:
                        rightDoor2.Rotate(Vector3.forward);
                        break;
                }
            }
            // Same 0.03 second pause per step as every other phase.
            yield return new WaitForSeconds(.03f);
            if (i + 1 == number)
            {
                // Starting the legs only after the last door step keeps the order the reverse of
                // raising, where the doors move after the legs.
                StartCoroutine(lowerTheLandingGear(90));
            }
        }
    }
}

/*
 * Animates eight flap transforms, four flaps at each of two detail levels, by stepping them about
 * their local x axis in coroutines. raise and lower each start a coroutine that rotates all eight
 * transforms one degree per step for 40 steps, pausing 0.05 s between steps. A full move is
 * therefore 40 degrees over about two seconds. flapDirection decides which rotation sign counts as
 * raising. In testMode, Start lowers the flaps, and each finished move schedules the opposite move
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveFlaps : MonoBehaviour
{
    /// <summary>
    /// When set, Start begins a lower/raise cycle that the coroutines below keep repeating.
    /// </summary>
    public bool testMode;

    public enum FlapDirection { forward, reverse };
    public Transform left_outer_LOD0;
    public Transform left_inner_LOD0;
    public Transform right_inner_LOD0;
    public Transform right_outer_LOD0;
    public Transform left_outer_LOD1;
    public Transform left_inner_LOD1;
    public Transform right_inner_LOD1;
    public Transform right_outer_LOD1;
    /// <summary>
    /// With forward, raising rotates toward Vector3.left and lowering toward Vector3.right; reverse
    /// swaps the two.
    /// </summary>
    public FlapDirection flapDirection;


    void Start()
    {
        if(testMode){
            lower();
        }
    }

    public void raise(){
        // Nothing stops a second coroutine from starting while one is still running. Their steps
        // then add together on the same transforms.
        StartCoroutine(raiseTheFlaps(40));
    }

    public void lower()
    {
        StartCoroutine(lowerTheFlaps(40));
    }

    /// <summary>
    /// number is the count of one-degree steps, since each Rotate call with a unit vector turns the
    /// transform one degree about that local axis.
    /// </summary>
    IEnumerator raiseTheFlaps(int number)
    {

        for (int i = 0; i < number; i++)
        {
            switch (flapDirection)
            {
                case FlapDirection.forward:
                    left_outer_LOD0.Rotate(Vector3.left);
                    left_inner_LOD0.Rotate(Vector3.left);
                    right_inner_LOD0.Rotate(Vector3.left);
                    right_outer_LOD0.Rotate(Vector3.left);
                    //LOD1
                    left_outer_LOD1.Rotate(Vector3.left);
                    left_inner_LOD1.Rotate(Vector3.left);
                    right_inner_LOD1.Rotate(Vector3.left);
                    right_outer_LOD1.Rotate(Vector3.left);
                    break;
                // Any value other than forward takes the reverse branch.
                default:
                case FlapDirection.reverse:
                    left_outer_LOD0.Rotate(Vector3.right); 
                    left_inner_LOD0.Rotate(Vector3.right);
                    right_inner_LOD0.Rotate(Vector3.right);
                    right_outer_LOD0.Rotate(Vector3.right);
                    //LOD1
                    left_outer_LOD1.Rotate(Vector3.right);
                    left_inner_LOD1.Rotate(Vector3.right);
                    right_inner_LOD1.Rotate(Vector3.right);
                    right_outer_LOD1.Rotate(Vector3.right);
                    break;
            }
            yield return new WaitForSeconds(.05f);

            // Checked after the final wait, so the opposite move starts about one second after the
            // last step. Invoke looks the method up by its name, so renaming lower breaks this.
            if (i + 1 == number && testMode)
            {
                Invoke("lower", 1f);
            }
        }
    }

    IEnumerator lowerTheFlaps(int number)
    {

        for (int i = 0; i < number; i++)
        {
            switch (flapDirection)
            {
                case FlapDirection.forward:
                left_outer_LOD0.Rotate(Vector3.right);
                left_inner_LOD0.Rotate(Vector3.right);
                right_inner_LOD0.Rotate(Vector3.right);
                right_outer_LOD0.Rotate(Vector3.right);
                //LOD1
                left_outer_LOD1.Rotate(Vector3.right);
                left_inner_LOD1.Rotate(Vector3.right);
                right_inner_LOD1.Rotate(Vector3.right);
                    right_outer_LOD1.Rotate(Vector3.right);
                    break;
                default:
                case FlapDirection.reverse:
                    left_outer_LOD0.Rotate(Vector3.left);
                    left_inner_LOD0.Rotate(Vector3.left);
                    right_inner_LOD0.Rotate(Vector3.left);
                    right_outer_LOD0.Rotate(Vector3.left);
                    //LOD1
                    left_outer_LOD1.Rotate(Vector3.left);
                    left_inner_LOD1.Rotate(Vector3.left);
                    right_inner_LOD1.Rotate(Vector3.left);
                    right_outer_LOD1.Rotate(Vector3.left);
                    break;
            }
            yield return new WaitForSeconds(.05f);

            // Mirrors the check in raiseTheFlaps, scheduling raise so the test cycle keeps going.
            if (i + 1 == number && testMode)
            {
                Invoke("raise", 1f);
            }
        }
    }

}

/*
 * Spins two propellers about their local Y axis at one shared speed, easing it toward
 * targetPropSpeed of the Aircraft two levels up the hierarchy.
 */
using UnityEngine;

public class SpinPropellersDH8C : MonoBehaviour
{
    public GameObject leftPropeller;
    public GameObject rightPropeller;
    public float speed;

    private Aircraft aircraft;

    // Start is called before the first frame update
    void Start()
    {
        speed = 0;
        aircraft = transform.parent.parent.gameObject.GetComponent<Aircraft>();

        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        // With t = 0.1 * deltaTime, a 0.02 s frame closes 0.2% of the remaining gap to the target
        // per call.
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * Time.deltaTime);
        leftPropeller.transform.Rotate(0f, speed * Time.deltaTime, 0f);
        rightPropeller.transform.Rotate(0f, speed * Time.deltaTime, 0f);

    }



}

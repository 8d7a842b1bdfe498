/*
 * Finds its two rotors by child name at Start, then eases a shared speed toward the parent
 * Aircraft's targetPropSpeed and spins both rotors about local Z.
 */
using UnityEngine;

public class SpinPropellers_CL21 : MonoBehaviour
{
    private GameObject leftPropeller;
    private GameObject rightPropeller;
    public float speed;

    private Aircraft aircraft;

    // Start is called before the first frame update
    void Start()
    {
        // Transform.Find returns null when no child named rotor1 or rotor2 exists, so .gameObject
        // throws and Start stops before the timer is scheduled.
        leftPropeller = transform.Find("rotor1").gameObject;
        rightPropeller = transform.Find("rotor2").gameObject;
        speed = 0;
        aircraft = transform.parent.gameObject.GetComponent<Aircraft>();

        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * Time.deltaTime);
        leftPropeller.transform.Rotate(0f, 0f, speed * Time.deltaTime);
        rightPropeller.transform.Rotate(0f, 0f, speed * Time.deltaTime);


    }



}

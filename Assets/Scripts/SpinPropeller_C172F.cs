/*
 * Spins the propeller about its local Y axis, easing speed toward the targetPropSpeed of the
 * Aircraft component found on this same GameObject at Start.
 */
using UnityEngine;

public class SpinPropeller_C172F : MonoBehaviour
{
    public GameObject propeller;
    public float speed;
    private Aircraft aircraft;

    // Start is called before the first frame update
    void Start()
    {
        speed = 0;
        // If this GameObject has no Aircraft, every timer call throws.
        aircraft = transform.gameObject.GetComponent<Aircraft>();
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * Time.deltaTime);
        propeller.transform.Rotate(0f, speed * Time.deltaTime, 0f);
    }
}

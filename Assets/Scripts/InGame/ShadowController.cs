/*
 * Keeps an aircraft's child object named "shadow" on a flat ground plane each frame, pushed
 * sideways in proportion to altitude and turned to follow the aircraft's x and z rotation.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour
{
    private GameObject shadow;
    private Aircraft aircraft;

    private float shadowOffset = 0.7f;

    void Start()
    {
        shadow = transform.Find("shadow").gameObject;
        aircraft = GetComponent<Aircraft>();
    }

    void Update()
    {
        // Shifts the shadow in x and z by 0.7 times the height. An aircraft at (10, 20, 5) casts
        // its shadow at (24, 4.5, 19).
        shadow.transform.position = new Vector3(transform.position.x + transform.position.y * shadowOffset, 4.5f, transform.position.z + transform.position.y * shadowOffset);
        if (GameManager.airport == Airport.Vancouver)
        {
            shadow.transform.position = new Vector3(transform.position.x + transform.position.y * shadowOffset, -1.8f, transform.position.z + transform.position.y * shadowOffset);
        }
      
        shadow.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180f, transform.localEulerAngles.z);
    }
}

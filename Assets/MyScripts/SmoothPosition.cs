/*
 * Eases this object's position and rotation toward fixed targets every frame. Each frame covers
 * about 3% of the remaining gap at 60 fps, so motion slows as the object nears the target.
 */
using UnityEngine;

public class SmoothPosition : MonoBehaviour
{
    [System.NonSerialized]
    public Vector3 targetPosition = new Vector3(5460f, 5f, 4520f);

    [System.NonSerialized]
    public Quaternion targetRotation = Quaternion.Euler(0f, 325f, 0f);

    [System.NonSerialized]
    public float smoothFactor = 2.0f;

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * smoothFactor);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smoothFactor);
    }
}

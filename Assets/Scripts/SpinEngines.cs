using UnityEngine;

public class SpinEngines : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The first call comes 0.03 s after Start, then every 0.03 s.
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        // The angle follows the frame's deltaTime, not the invoke interval.
        transform.Rotate(0f, 0f, -1500f * Time.deltaTime);
    }
}

using UnityEngine;

public class DrawLine : MonoBehaviour
{
    private LineRenderer lineRenderer;
    public Transform origin;
    public Transform destination;

    // Use this for initialization
    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
        // Start and end widths are equal, giving a uniform 20-unit line.
        lineRenderer.SetWidth(20f, 20f);
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame so the line follows both transforms. Needs at least two positions.
        lineRenderer.SetPosition(0, origin.position);
        lineRenderer.SetPosition(1, destination.position);
    }
}

/*
 * Holds one named path point as x, y, z floats plus an expired flag that starts false.
 */
using UnityEngine;

public class Waypoint
{

    public float x;
    public float y;
    public float z;
    public bool expired;
    public string name;

    // PUBLIC METHODS

    public Waypoint(float x, float y, float z, string name)
    {
        this.expired = false;
        this.x = x;
        this.y = y;
        this.z = z;
        this.name = name;
    }

}

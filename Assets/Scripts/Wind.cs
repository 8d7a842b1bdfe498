using UnityEngine;

public class Wind : MonoBehaviour {
	
	float direction=113;
	float directionChange=0;
	float max=0;
	float min=0;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Sets the upper bound, the current heading and the lower bound, in that order; until this is
	/// called both bounds are 0, so Update pins the heading at 0.
	/// </summary>
	public void setParams(float mx,float dir,float mn)
	{
		max=mx;
		direction=dir;
		min=mn;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The rate of change wanders by up to ±0.1 per frame and is capped at ±0.4; at either
		// bound it reverses to ±0.2.
		directionChange+=Random.value*0.2f -0.1f;
		direction+=directionChange;
		
		if(directionChange<-0.4f)
			directionChange=-0.4f;
		if(directionChange>0.4f)
			directionChange=0.4f;
		
		if(direction<min)
		{
			directionChange=0.2f;
			direction=min;
		}
		if(direction>max)
		{
			direction=max;
			directionChange=-0.2f;
		}
		
		transform.localEulerAngles= new Vector3
		(transform.localEulerAngles.x,direction,transform.localEulerAngles.z);
	}
}

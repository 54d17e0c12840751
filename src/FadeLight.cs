/*
 * Dims a light from intensity 4 down to 0 over maxTime seconds after Awake. With maxTime 30, after
 * 15 s InverseLerp gives 0.5, so the intensity is 2, and it stays at 0 after the end.
 */
using UnityEngine;

public class FadeLight : MonoBehaviour
{
	public Light lightToDim;
	public float maxTime = 30;
	
	float mEndTime, mStartTime;

	void Awake ()
	{
		//Set up start and end times (scene time)
		mStartTime = Time.time;
		mEndTime = mStartTime + maxTime;
	}
	
	void Update()
    {
        if (lightToDim)//Verify if the original light object is not Null
        {
			lightToDim.intensity = (Mathf.InverseLerp(mEndTime, mStartTime, Time.time)) * 4;//Decrement the intesity of the light until maxTime seconds

        }//End if
	}//End Update
}//End Class

/*
 * Moves this object back on z so that a perspective camera with the main camera's vertical field
 * of view shows fWidth world units across the screen width.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

	public float fWidth = 9.0f; 
	 
	// Use this for initialization
	void Start () {
		 
		float height = fWidth / Screen.width * Screen.height;
		height/= 2*Mathf.Tan(0.5f*Camera.main.fieldOfView*Mathf.Deg2Rad); 
		Vector3 pos = Camera.main.transform.position;
		pos.z = -height;
		transform.position = pos;
	}
}

/*
 * Plays its sound, then after 2.2 s starts easing toward endPoint with SmoothDamp (0.2 s smooth
 * time) and spawns smoke 0.8 units left and 0.1 up. Two seconds later the screen fades out.
 */
using UnityEngine;
using System.Collections;

public class moveViking : MonoBehaviour {

	bool move;
	public GameObject black;
	public GameObject smoke;
	public GameObject endPoint;
	private Vector3 velocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		
		StartCoroutine (timer ());
	}
	
	void FixedUpdate () {
		if (move == true) {
			transform.position = Vector3.SmoothDamp (transform.position, endPoint.transform.position, ref velocity, 0.2f);

		}

	}

	IEnumerator timer(){
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.2f);
		move = true;
		Instantiate (smoke, transform.position - new Vector3(0.8f,-0.1f,0f),Quaternion.identity);
		yield return new WaitForSeconds (2);
		GameObject.Find("ScreenFade").GetComponent<screenFader>().goBlack = true;

	}
}

/*
 * Walks toward target at speed units per second. MoveTowards lands exactly on the target, so the
 * equality test passes; from then on, every frame marks the fader for the boss level and starts
 * the fade.
 */
using UnityEngine;

public class makeBossWalk : MonoBehaviour {

	public Transform target;
	public float speed;

	void Update () {
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		if (transform.position == target.position) {
			GameObject.Find ("ScreenFade").GetComponent<screenFader>().bossLevel = true;
			GameObject.Find ("ScreenFade").GetComponent<screenFader>().goBlack = true;
		}
	}
}

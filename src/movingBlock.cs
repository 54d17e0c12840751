/*
 * Shuttles the block back and forth, 0.03 units per physics step one way for 2.2 s and then the
 * other way for 2.2 s; reverse chooses the starting direction.
 */
using UnityEngine;

public class movingBlock : MonoBehaviour {

	private float tempo;
	public bool reverse;
	private bool move = true;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

		if (reverse) {
			if (move == true) {

				// The step is per physics step, not per second: at 50 steps per second a leg is
				// about 110 steps, or 3.3 units.
				transform.Translate (new Vector3(-0.03f, 0f, 0f)); 
				tempo += Time.deltaTime;

				if (tempo >= 2.2) {
					tempo = 0;
					move = false;
				}

			} else {

				transform.Translate (new Vector3(0.03f, 0f, 0f)); 
				tempo += Time.deltaTime;

				if (tempo >= 2.2) {
					tempo = 0;
					move = true;
				}
			}
		} else {
			if (move == true) {

				transform.Translate (new Vector3 (0.03f, 0f, 0f)); 
				tempo += Time.deltaTime;

				if (tempo >= 2.2) {
					tempo = 0;
					move = false;
				}

			} else {

				transform.Translate (new Vector3 (-0.03f, 0f, 0f)); 
				tempo += Time.deltaTime;

				if (tempo >= 2.2) {
					tempo = 0;
					move = true;
				}

			}
		}

	}
}

/*
 * When a "player"-tagged object enters the trigger, plays the destroy animation and removes this
 * object two seconds later.
 */
using UnityEngine;

public class destroyScript : MonoBehaviour {

	Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.transform.tag == "player") {
			anim.SetBool ("destroy", true);
			Destroy (gameObject, 2);
		}
	}
}

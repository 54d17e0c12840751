/*
 * On player entry, plays the trap animation. A trap not tagged "spike" then spawns trapFinal after
 * 1 s and is destroyed at 1.5 s. An object named "trapSome" is removed when a corpse collides with
 * it.
 */
using UnityEngine;
using System.Collections;

public class trap : MonoBehaviour {

	Animator anim;
	public GameObject trapFinal;
	private bool onlyOne;

	void Start () {
		anim = GetComponent<Animator> ();
	}
		
	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.transform.tag == "player") {
			anim.SetBool ("trap", true);

			if (gameObject.tag != "spike") {
				onlyOne = true;
				StartCoroutine (finalForm ());
				Destroy (gameObject, 1.5f);
			}
		}
	}


	void OnCollisionEnter2D(Collision2D obj) {
		if (gameObject.name == "trapSome" && obj.transform.tag == "deadBody") {
			Destroy (gameObject);
		}
	}

	IEnumerator finalForm(){
				yield return new WaitForSeconds (1);
				if (onlyOne == true) {
					Instantiate (trapFinal, transform.position, Quaternion.identity);
					onlyOne = false;
				}
	}
		
}

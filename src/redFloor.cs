/*
 * After number seconds, the floor loops between 2.5 s fully opaque and 2.5 s fully transparent.
 * While it is visible it carries the "willDie" tag that the player treats as lethal.
 */
using UnityEngine;
using System.Collections;

public class redFloor : MonoBehaviour {

	bool canDie;
	SpriteRenderer sprite;
	private float timer;
	private bool go;
	public float number;
	private bool vermelho, normal;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		StartCoroutine (timeChange (number));

	}
	
	// Update is called once per frame
	void Update () {

		if (go) {
			// The tag is chosen from the alpha left by the previous frame, so it trails the colour
			// change by one frame.
			if (sprite.color.a >= 0.65f) {
				gameObject.tag = "willDie";
			} else {
				gameObject.tag = "Untagged";
			}

			if (vermelho == true) {
				// Lerp with t = 1 returns the end colour, so alpha jumps straight to 1 (or 0
				// below) with no fade.
				sprite.color = Color.Lerp (new Color (1f, 1f, 1f, 0f), new Color (1f, 1f, 1f, 1f), 1f);
			}

			if (normal == true) {
				sprite.color = Color.Lerp (new Color (1f, 1f, 1f, 1f), new Color (1f, 1f, 1f, 0f), 1f);
			}
		}

	}

	IEnumerator timeChange(float seconds){
		yield return new WaitForSeconds(seconds);
		go = true;
		StartCoroutine (ficaVermelho ());
	}

	IEnumerator ficaVermelho(){
		vermelho = true;
		yield return new WaitForSeconds (2.5f);
		vermelho = false;
		normal = true;
		yield return new WaitForSeconds (2.5f);
		normal = false;
		StartCoroutine (ficaVermelho ());
	}

}

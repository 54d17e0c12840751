/*
 * Gives the object a random sprite from itens and moves it up or down. The shift depends on the
 * parent's name and on whether the index is below 14, so the two groups of items sit at different
 * heights on each body type.
 */
using UnityEngine;

public class randomItem : MonoBehaviour {

	public Sprite[] itens;
	private SpriteRenderer render;
	private int i;

	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();	
		// The integer Range excludes its maximum, so i runs from 0 to itens.Length - 1.
		i = UnityEngine.Random.Range (0,itens.Length);
		equipItem (i);
		// Start runs after spawner has renamed the new instance, so the parent name is already
		// normalPlayer, tallPlayer or smallPlayer.
		if (transform.parent.name == "normalPlayer") {
			if (i < 14) {
				transform.position = transform.position + new Vector3 (0f, 0.106f, 0f);

			}
			else if (i >= 14) {
				transform.position = transform.position + new Vector3 (0f, -0.094f, 0f);
			}
		}
		else if (transform.parent.name == "tallPlayer") {
			if (i < 14) {
				transform.position = transform.position + new Vector3 (0f, 0.24f, 0f);
			}
			else if (i >= 14) {
				transform.position = transform.position + new Vector3 (0f, 0f, 0f);
			}
		}
		else if (transform.parent.name == "smallPlayer") {
			if (i < 14) {
				transform.position = transform.position + new Vector3 (0f, 0.106f, 0f);
			}
			else if (i >= 14) {
				transform.position = transform.position + new Vector3 (0f, -0.024f, 0f);
			}
		}
	}

	void equipItem(int i){
		render.sprite = itens [i];
	}
	// Update is called once per frame
	void Update () {
	
	}
}

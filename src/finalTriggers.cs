/*
 * Two one-shot triggers, told apart by object name, start robot voice coroutines when the player
 * enters. The "do not go" trigger also stores spawner 6, which mainMenu's continue turns back into
 * 5.
 */
using UnityEngine;

public class finalTriggers : MonoBehaviour {

	bool returnJaFoi, jaFoi;

	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.tag == "player" && gameObject.name == "triggerSoundReturn" && returnJaFoi == false) {

			GameObject.Find ("robotSoundSystem").GetComponent<robotSoundSystem> ().StartCoroutine ("returnPlease");
			returnJaFoi = true;
		} 
		if (obj.tag == "player" && gameObject.name == "triggerSoundDoNotGo" && jaFoi == false) {

			GameObject.Find ("robotSoundSystem").GetComponent<robotSoundSystem> ().StartCoroutine ("DoNotGo");
			PlayerPrefs.SetInt("spawner" , 6);
			jaFoi = true;
		}
	}

}

/*
 * Runs the intro scene. The conveyor and character animations start at once, the caras object is
 * destroyed after 15 s, and from 8 s on the player is pushed right every physics step. After 9 s
 * of pushing the conveyor stops, the buttons and collider appear and the player's control script
 * is enabled. A player entering this trigger destroys the music object and fades the screen.
 */
using UnityEngine;
using System.Collections;

public class introControlScript : MonoBehaviour {

	public GameObject player;
	private Animator esteira;
	private Animator personagens;
	public GameObject entrada;
	private Animator botoes;
	public GameObject caras;
	private bool anda;
	private float timer;
	public Camera mainCamera;
	public GameObject botoesObj;
	public GameObject collider;
	private basics playerScript;

	// Use this for initialization
	void Start () {

		playerScript = player.GetComponent<basics> ();

		esteira = GameObject.Find ("esteiras").GetComponent<Animator> ();
		personagens = GameObject.Find ("personagens").GetComponent<Animator> ();
		esteira.SetBool ("esteira",true);
		personagens.SetBool ("personagens", true);

		StartCoroutine (limpa ());

		StartCoroutine (movePlayer ());

	}

	void FixedUpdate(){
		// Pins the buttons at the horizontal centre, a quarter of the screen height below the top,
		// 20 units in front of the camera.
		botoesObj.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height - Screen.height/4, 20));
		if (anda == true) {
			timer += Time.deltaTime;
			// The push is a fixed 0.05 units per physics step, not scaled by time.
			player.transform.Translate (0.05f, 0f, 0f);
			// timer counts only while pushing, so pushing stops about 17 s after Start (8 s wait
			// plus 9 s).
			if (timer > 9) {
				anda = false;
				esteira.SetBool ("esteira", false);
				botoesObj.SetActive (true);
				collider.SetActive (true);
				playerScript.enabled = true;
			}
		}

	}


	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.transform.tag == "player") {
			Destroy(GameObject.Find ("music"));
			GameObject.Find ("ScreenFade").GetComponent<screenFader>().goBlack = true;
		}
	}

	IEnumerator limpa(){
		yield return new WaitForSeconds (15);
		Destroy (caras);
	}

	IEnumerator movePlayer(){
		yield return new WaitForSeconds (8);
		anda = true;
	}
}

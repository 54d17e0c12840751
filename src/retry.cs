/*
 * One second after Start plays its sound. Another 1.5 s later it starts the screen fade and
 * destroys the objects named sirene and music.
 */
using UnityEngine;
using System.Collections;

public class retry : MonoBehaviour {

    private AudioSource som;

	// Use this for initialization
	void Start () {
        som = GetComponent<AudioSource>();
        StartCoroutine(retryBoss());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator retryBoss() {
        yield return new WaitForSeconds(1);
        som.Play();
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("ScreenFade").GetComponent<screenFader>().goBlack = true;
        Destroy(GameObject.Find("sirene"));
        Destroy(GameObject.Find("music"));
    }
}

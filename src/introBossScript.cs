/*
 * Plays a timed boss intro. Two seconds after Start the voice plays, and five seconds later the
 * button-press animation starts. A beep follows 2.3 s after that and the siren 0.2 s after the
 * beep. One second later the screen fader goes black.
 */
using UnityEngine;
using System.Collections;

public class introBossScript : MonoBehaviour {

    public GameObject sirene;
    public GameObject voz;
    public GameObject animacao;
    public GameObject bip;

	// Use this for initialization
	void Start () {
        StartCoroutine(acaba());
    }
	
	IEnumerator acaba () {
        yield return new WaitForSeconds(2);
        voz.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5);
        animacao.GetComponent<Animator>().SetBool("pressButton", true);
        yield return new WaitForSeconds(2.3f);
        bip.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        sirene.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        GameObject.Find("ScreenFade").GetComponent<screenFader>().goBlack = true;
    }
}

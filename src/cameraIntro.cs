/*
 * Eases the intro camera toward (0, 2, -3) with a 10 s smoothing time and plays voz 2 s after
 * start. At 27 s after start it sets goBlack on the fader's screenFader, which fades the screen
 * out and changes the scene.
 */
using UnityEngine;
using System.Collections;

public class cameraIntro : MonoBehaviour {

 public GameObject fader;
 public AudioSource voz;
    Vector3 velocity = Vector3.zero;

    void Start()
    {
        StartCoroutine(callIntroControl());
        StartCoroutine(Timeout());
    }
    void FixedUpdate()
    {
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(0f, 2f, -3f), ref velocity, 10);
    }
    IEnumerator callIntroControl()
    {
        yield return new WaitForSeconds(27);
        fader.GetComponent<screenFader>().goBlack = true;
    }
    IEnumerator Timeout()
    {
        yield return new WaitForSeconds(2);
        voz.Play();
    }

    
    
}

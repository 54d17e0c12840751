/*
 * When an object tagged "player" enters this trigger, destroys the "sirene" and "music" objects
 * and sets ScreenFade's goBlack.
 */
using UnityEngine;

public class scriptGoBoss : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.tag == "player")
        {
            Destroy(GameObject.Find("sirene"));
            Destroy(GameObject.Find("music"));
            GameObject.Find("ScreenFade").GetComponent<screenFader>().goBlack = true;
        }
    }
}

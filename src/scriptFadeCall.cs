/*
 * Two seconds after start, sets goBlack on the screenFader of the object named ScreenFade.
 */
using UnityEngine;
using System.Collections;

public class scriptFadeCall : MonoBehaviour
{

   
	void Start ()
    {
        StartCoroutine(fimSplash());
	}

   void Update()
    {
 
    }

    IEnumerator fimSplash()
    {
        yield return new WaitForSeconds(2.0f);
        GameObject.Find("ScreenFade").GetComponent<screenFader>().goBlack = true;
    }
}

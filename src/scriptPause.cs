/*
 * Cancel or P toggles pause by switching Time.timeScale between 1 and 0 and showing or hiding
 * telaPause; MainMenu and Quit serve the pause buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptPause : MonoBehaviour
{
    bool pausado;
    public GameObject telaPause;

    void Start () {
	
	}
	
	void Update ()
    {
        // A timeScale other than exactly 1 or 0 matches neither branch.
        if ( (Input.GetButtonDown("Cancel") || Input.GetKeyDown(KeyCode.P)) && Time.timeScale == 1)
        {
            Time.timeScale = 0;
            telaPause.SetActive(true);
        }
	else if ( (Input.GetButtonDown("Cancel") || Input.GetKeyDown(KeyCode.P)) && Time.timeScale == 0)
        {
            Time.timeScale = 1;
            telaPause.SetActive(false);
        }

    }

    public void MainMenu()
    {
        // timeScale carries over between scenes, so without this reset the menu would load frozen.
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }

    public void Quit()
    {
        Application.Quit();
    }


}

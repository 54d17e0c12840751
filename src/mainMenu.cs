/*
 * Menu button handlers that load scenes and set two save keys: spawner picks the checkpoint and
 * poison holds the potion stock.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {

	public void StartGame(){
		Application.LoadLevel("intro");
		PlayerPrefs.SetInt("spawner" , 1);
		PlayerPrefs.SetInt("poison" , 0);

	}
	public void ExitGame(){
		Application.Quit ();
	}


	/// <summary>
	/// A stored 6 becomes 5, so continuing resumes at the fifth spawn point. With no save, this
	/// behaves like StartGame.
	/// </summary>
	public void ContinueGame(){

        if (PlayerPrefs.HasKey("spawner"))
        {
            if (PlayerPrefs.GetInt("spawner") == 6)
            {
                PlayerPrefs.SetInt("spawner", 5);
            }
            Application.LoadLevel("main");
        }
        else
        {
            Application.LoadLevel("intro");
            PlayerPrefs.SetInt("spawner", 1);
            PlayerPrefs.SetInt("poison", 0);
        }
    }

	public void GameSettings(){
		Application.LoadLevel ("settings");
	}

	public void BackMenu(){
		Application.LoadLevel ("menu");
	}


	public void SkipIntro(){
		Application.LoadLevel ("introControls");
	}
}

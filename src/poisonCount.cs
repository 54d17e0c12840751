/*
 * Keeps the poison stock in PlayerPrefs and shows it. Start adds 2 unless at checkpoint 1, and
 * every physics step refills 2 whenever the stock is 0 from checkpoint 3 on.
 */
using UnityEngine;
using UnityEngine.UI;

public class poisonCount : MonoBehaviour {

	private int countP;
	public Text countPText;

	// Use this for initialization
	void Start () {
        countP = PlayerPrefs.GetInt("poison");
        if (PlayerPrefs.GetInt("spawner") != 1)
        {
            IncreasePoison();
        }
	}

	void FixedUpdate(){

		countP = PlayerPrefs.GetInt ("poison");
		if(PlayerPrefs.GetInt("poison") == 0 && PlayerPrefs.GetInt("spawner") >= 3){
			IncreasePoison ();
		}

		countP = PlayerPrefs.GetInt ("poison");
		countPText.text = countP.ToString();
	}
	
	public void DecreasePoison(){
		// Works from countP as of the last FixedUpdate.
		PlayerPrefs.SetInt("poison",countP-1);
	}

	public void IncreasePoison(){
		PlayerPrefs.SetInt("poison",countP+2);
	}

}

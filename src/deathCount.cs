using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Casualty counter shown on screen.
/// </summary>
public class deathCount : MonoBehaviour {

	public Text countText;
	/// <summary>
	/// Starts at -1 because Start increments once, so the display begins at 0.
	/// </summary>
	public int count = -1;
	// Use this for initialization
	void Start () {
		IncreaseCount ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void IncreaseCount(){
		count ++;
		countText.text = "CASUALTIES: " + count.ToString();
	}

}

using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class dontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
}

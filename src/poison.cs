/*
 * Poison pickup that pulses its tint; a "player"-tagged trigger entry plays its sound, raises the
 * poisonQtd counter and destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class poison : MonoBehaviour{
	
	private SpriteRenderer sprite;

	public GameObject sound;
	private AudioSource som;
	
	void Start()	{
		som = GetComponent<AudioSource>();
        sprite = GetComponent<SpriteRenderer>();


	}

	void Update()	{
        // Green swings 0 to 1.5 and back once per second while red and blue stay 1.
        sprite.color = new Color(1f, Mathf.PingPong(Time.time * 3, 1.5f), 1f);
    }

	//Colisão com poção de veneno
	void OnTriggerEnter2D(Collider2D obj){

		if (obj.transform.tag=="player"){
			som.Play();
			Destroy(gameObject, 0.2f);	
            GameObject.Find("poisonQtd").GetComponent<poisonCount>().IncreasePoison();
        }
    }

}

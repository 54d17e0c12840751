/*
 * Runs the checkpoint buttons, and each instance acts according to its GameObject name, button1 to
 * button4. The PlayerPrefs key spawner stores checkpoint progress. Touching a button whose step
 * has been reached writes the next value (a higher one stays), plays the animation and sound,
 * schedules the button's destruction and starts a coroutine that sets a flag after 1.2 s.
 * FixedUpdate then eases the matching tube into place and moves the object named spawner to the
 * new checkpoint.
 */
using UnityEngine;
using System.Collections;

public class button : MonoBehaviour {
	Animator anim;
	public GameObject tube;
    public GameObject spawn3;
	public GameObject tube4obj;
	public GameObject tube5obj;
    private bool desce5 = false;
    public Sprite spawn3green;
	bool desce2 = false;
	bool desce4 = false;
    GameObject spawner;
	int spawn;
    AudioSource bip;
    Vector3 velocity = Vector3.zero;


	// Use this for initialization
	void Start () {
        bip = GetComponent<AudioSource>();
		anim = GetComponent<Animator> ();
		this.spawner = GameObject.Find ("spawner");
		// Reloading with progress 2 replays button1's press so its tube is lowered again. No other
		// progress value is replayed here.
		if ((PlayerPrefs.GetInt ("spawner") == 2) && (gameObject.name == "button1")){
			anim.SetBool("button",true);
            StartCoroutine(tube2());
			Object.Destroy (gameObject, 3);
		}

	}

	void FixedUpdate () {

		// OnTriggerEnter2D uses this copy, so it sees the value read at the last physics step.
		spawn = PlayerPrefs.GetInt ("spawner");

		if (desce2 == true && tube.transform.name == "spawn2" && gameObject.name == "button1") {
            tube.transform.position = Vector3.SmoothDamp(tube.transform.position, new Vector3(40.77f, 2.25f), ref velocity, 0.3f);
			// The spawner is placed directly at each step, not eased.
			spawner.transform.position = new Vector3 (40.8f, 6.75f, 0f);
        }
		
		if (desce4 == true && (tube4obj.transform.name == "spawn4") && (gameObject.name == "button3")){
            tube4obj.transform.position = Vector3.SmoothDamp(tube4obj.transform.position, new Vector3(135.41f, 4.12f), ref velocity, 0.3f);
            spawner.transform.position = new Vector3 (135.44f, 6.66f, 0f);
		}

        if (desce5 == true && (tube5obj.transform.name == "spawn5") && (gameObject.name == "button4"))
        {
            tube5obj.transform.position = Vector3.SmoothDamp(tube5obj.transform.position, new Vector3(190.68f, 4.17f), ref velocity, 0.3f);
            spawner.transform.position = new Vector3(190.65f, 6.66f, 0f);
        }


	}//End void update

	void OnTriggerEnter2D(Collider2D obj){
		// button1 needs progress of exactly 1. The other buttons accept any value at or above
		// their own step, so button3, for example, fires for 3, 4 or 5.
		if (spawn == 1 && gameObject.name == ("button1") && obj.tag =="player"){
			PlayerPrefs.SetInt("spawner",2);
            // GameObject.Find returns null when no object named robotSoundSystem exists, so the
            // scene needs one.
            GameObject.Find("robotSoundSystem").GetComponent<robotSoundSystem>().StartCoroutine("spawn2Speech");
            StartCoroutine(tube2());
			anim.SetBool("button",true);
			// After the 1.2 s delay, the tube eases for about 1.3 s before this object is
			// destroyed, and with a smoothTime of 0.3 that brings it close to its target.
			Object.Destroy (gameObject, 2.5f);
            bip.Play();
        }//End first if

		if (spawn >= 2  && gameObject.name == ("button2") && obj.tag =="player"){
			PlayerPrefs.SetInt("spawner", Mathf.Max(spawn, 3));
			StartCoroutine(tube3());
			anim.SetBool("button",true);
			Object.Destroy (gameObject, 2.5f);
			bip.Play();

		}//End second if

		if (spawn >= 3 && gameObject.name == ("button3") && obj.tag =="player"){

			PlayerPrefs.SetInt("spawner",Mathf.Max(spawn, 4));
            StartCoroutine(tube4());
            anim.SetBool("button",true);
			Object.Destroy (gameObject, 2.5f);
			bip.Play();
		}//End if spawn 3

        if (spawn >= 4 && gameObject.name == ("button4") && obj.tag == "player")
        {
            PlayerPrefs.SetInt("spawner", Mathf.Max(spawn, 5));
            StartCoroutine(tube5());
            anim.SetBool("button", true);
            Object.Destroy(gameObject, 2.5f);
            bip.Play();
        }//End if spawn 4

    }//End void OnTrigger

    //Tube spawn-animation
	IEnumerator tube2(){
            yield return new WaitForSeconds(1.2f);
            desce2 = true;
	}//End tube2

    IEnumerator tube3()
    {
        yield return new WaitForSeconds(1.2f);
        // Step 3 only swaps the marker sprite and moves no tube.
        spawn3.GetComponent<SpriteRenderer>().sprite = spawn3green;
    }//End tube3
    IEnumerator tube4()
    {
        yield return new WaitForSeconds(1.2f);
        desce4 = true;
    }//End tube4
    IEnumerator tube5()
    {
        yield return new WaitForSeconds(1.2f);
        desce5 = true;
    }//End tube5



}//End Class

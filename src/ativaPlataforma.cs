/*
 * When the player or a dead body enters its trigger, this plays the press animation and sound.
 * Each frame after that it eases plataforma toward one fixed point and spawner toward another,
 * until this object destroys itself 3 s later.
 */
using UnityEngine;

public class ativaPlataforma : MonoBehaviour {
	public GameObject plataforma;
	Animator anim;
	bool podeIr = false;
	AudioSource bip;
    public GameObject spawner;
    private bool levantaSpawner = false;
    Vector3 velocity = Vector3.zero;
    Vector3 spawnerVelocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		bip = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (podeIr == true)
        {
		    plataforma.transform.position = Vector3.SmoothDamp(plataforma.transform.position,new Vector3(128.86f, 10f), ref velocity, 5f);
		}

        if (levantaSpawner == true)
        {
            spawner.transform.position = Vector3.SmoothDamp(spawner.transform.position, new Vector3(190.68f, 9.63f), ref spawnerVelocity, 3f);
        }

	}


	void OnTriggerEnter2D(Collider2D obj){
		if(obj.transform.tag == "player" || obj.transform.tag == "deadBody"){
			anim.SetBool ("levantaPlataforma",true);
			// Update stops when this object is destroyed, so the easing runs for only these 3 s
			// and both objects stay wherever they have reached.
			Object.Destroy(gameObject, 3);
			podeIr = true;
            levantaSpawner = true;
			bip.Play();
			
        }//End if
    }//EndTrigger
}//End class

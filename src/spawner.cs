/*
 * Spawns player bodies at a checkpoint. The checkpoint number comes from the "spawner" key in
 * PlayerPrefs and maps to one of six fixed positions. The first newPlayer call instantly spawns
 * players[0] and locks its controls for a time that depends on the checkpoint. Every later call,
 * made by basics when a body dies, waits 2 s and spawns a random prefab. On boss levels each body
 * gets the boss flag and gravity scale 4, which basics flips on Jump.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {

	public GameObject[] players;
	private GameObject actualPlayer;
    private int spawn;
    public bool bossLevel;
    private bool primeiro = true;

    void Start () {


        // If the key is missing, spawn stays 0 here, so no branch below matches and the first
        // player appears at this object's scene position; FixedUpdate then moves the spawner to
        // checkpoint 1.
        if (!PlayerPrefs.HasKey("spawner"))
        {
            PlayerPrefs.SetInt("spawner", 1);
        }
        else
        {
            spawn = PlayerPrefs.GetInt("spawner");
        }


            // Checkpoint 6 lies left of checkpoint 1; it is the point stored by the "do not go"
            // trigger.
            if (spawn == 1) {
			transform.position = new Vector3(-4.36f, 6.75f, 0.0f);
		}
		else if (spawn == 2) {
			transform.position = new Vector3(40.8f, 6.75f, 0.0f);
		}
		else if (spawn == 3) {
			transform.position = new Vector3(96.25f, 2.15f, 0.0f);
		}
		else if (spawn == 4) {
			transform.position = new Vector3(135.44f, 6.66f, 0.0f);
		}
		else if (spawn == 5) {
			transform.position = new Vector3(190.65f, 6.66f, 0.0f);
			}
		else if (spawn == 6) {
			transform.position = new Vector3(-8.73f, 5.42f, 0.0f);
			}


		newPlayer ();
	}

	void FixedUpdate(){
		// Re-read every physics step, so any change to the key moves the next spawn point at once.
		spawn = PlayerPrefs.GetInt ("spawner");

		if (spawn == 1) {
			transform.position = new Vector3(-4.36f, 6.75f, 0.0f);
		}
		else if (spawn == 2) {
			transform.position = new Vector3(40.8f, 6.75f, 0.0f);
		}
		else if (spawn == 3) {
			transform.position = new Vector3(96.25f, 2.15f, 0.0f);
		}
		else if (spawn == 4) {
			transform.position = new Vector3(135.44f, 6.66f, 0.0f);
		}
		else if (spawn == 5) {
			transform.position = new Vector3(190.65f, 6.66f, 0.0f);
		}
		else if (spawn == 6) {
			transform.position = new Vector3(-8.73f, 5.42f, 0.0f);
		}

	}

	public void newPlayer() {
        if (primeiro == true)
        {
            actualPlayer = Instantiate(players[0], transform.position, Quaternion.identity) as GameObject;
            primeiro = false;
            actualPlayer.name = "normalPlayer";
            // Child 0 of the first body is hidden.
            actualPlayer.transform.GetChild(0).gameObject.SetActive(false);
            if (bossLevel == true)
            {
                actualPlayer.GetComponent<basics>().bossLevel = true;
                actualPlayer.GetComponent<Rigidbody2D>().gravityScale = 4;
            }

            // The control lock lasts 7 s at checkpoint 1, 3 s at 2 and 1 s beyond.
            if (PlayerPrefs.GetInt("spawner") == 1)
            {
                StartCoroutine(timeOut(7));
            }
            else if (PlayerPrefs.GetInt("spawner") == 2)
            {
                StartCoroutine(timeOut(3));
            }
            else if (PlayerPrefs.GetInt("spawner") > 2)
            {
                StartCoroutine(timeOut(1));
            }
        }
        else {
            StartCoroutine(playerDelay());
        }
    }

    private IEnumerator playerDelay()
    {
        yield return new WaitForSeconds(2);
        // Any prefab index can be picked, but only indices 0 to 2 get a name.
        int number = UnityEngine.Random.Range(0, players.Length);
        actualPlayer = Instantiate(players[number], transform.position, Quaternion.identity) as GameObject;
        // Later bodies are marked so they never start the tutorial.
        actualPlayer.GetComponent<basics>().firstDeath = true;
        if (bossLevel == true)
        {
            actualPlayer.GetComponent<basics>().bossLevel = true;
            actualPlayer.GetComponent<Rigidbody2D>().gravityScale = 4;
        }
        if (number == 0) {
			actualPlayer.name = "normalPlayer";
		}
		else if (number == 1) {
			actualPlayer.name = "tallPlayer";
		}
		else if (number == 2) {
			actualPlayer.name = "smallPlayer";
		}
	}

	/// <summary>
	/// Disables the current player's controller for the given number of seconds.
	/// </summary>
	public IEnumerator timeOut(int seconds){
		actualPlayer.GetComponent<basics> ().enabled = false;
		yield return new WaitForSeconds (seconds);
		actualPlayer.GetComponent<basics> ().enabled = true;
	}
}

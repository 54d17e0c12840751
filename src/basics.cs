/*
 * Drives one player body each frame. The horizontal axis moves the body and flips its sprite. On
 * normal levels Jump gives an upward impulse, E arms a sprite swap, and Submit drinks poison when
 * the stored stock is at least 1. On boss levels Jump instead flips gravity between 4 and -4.
 * Collisions and triggers set grounded or call a death method. Both death paths retag the body
 * "deadBody", remove this component and ask the spawner for the next player, so corpses keep their
 * physics and count as ground for later players.
 */
using UnityEngine;

public class basics : MonoBehaviour {

	public Animator anim;               //Reference to the player's animator component.
	public float moveHorizontal;
	Vector2 lastLargeFacing;
	Vector3 movement;
	Vector3 size;
	public bool grounded;
	public float speed;
	SpriteRenderer sprite;
	public float jump;
	public GameObject drinkPoison;
	public GameObject deathAnimation;
    public bool jumping;
    public AudioSource[] som;
    public bool firstDeath;
    private int poisonCount;
    private bool alive = true;
    private bool aindaNaoTageado = true;
    private bool canChange = false;
    public bool bossLevel;


    void Start () {
		anim = GetComponent<Animator>();
		size=transform.localScale;
		sprite=GetComponent<SpriteRenderer>();
	}
	
	void Update () {
        // The stock is re-read from PlayerPrefs every frame, so changes made by poisonCount are
        // seen on the next frame.
        poisonCount = PlayerPrefs.GetInt("poison");

        // The tag is set once, on the first frame grounded is true.
        if (grounded == true && aindaNaoTageado == true)
        {
            gameObject.tag = "player";
            aindaNaoTageado = false;
        }

        moveHorizontal = Input.GetAxis ("Horizontal");
		movement = new Vector3 (moveHorizontal, 0, 0);
		transform.Translate (movement * speed * Time.deltaTime);

		// Flips by setting the x scale to 1 or -1 from the sign of the axis; size keeps the y and
		// z captured in Start.
		if (moveHorizontal> 0) {
			size.x=1;
			transform.localScale=size;
            anim.SetBool("walking", true);
		}
        else if (moveHorizontal < 0) {
			size.x=-1;
			transform.localScale=size;
            anim.SetBool("walking", true);
        }
        else if (moveHorizontal == 0)
        {
           anim.SetBool("walking", false);
        }

        if (bossLevel == false)
        {
            // The velocity.y <= 1 test blocks a second impulse while the body is still rising,
            // even if a contact has set grounded again.
            if (Input.GetButtonDown("Jump") && grounded && GetComponent<Rigidbody2D>().velocity.y <= 1f)
            {
                anim.SetBool("jump", true);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jump), ForceMode2D.Impulse);
                grounded = false;
                jumping = true;
                som[0].Play();
            }
            else
            {
                anim.SetBool("jump", false);
                jumping = false;
            }

            // canChange is true only from the frame E goes down until the next Update, so the swap
            // in OnCollisionStay2D happens only if a physics contact step falls in that window.
            if (Input.GetKeyDown(KeyCode.E))
            {
                canChange = true;
            }
            else
            {
                canChange = false;
            }

            if (Input.GetButtonDown("Submit") && poisonCount >= 1)
            {
                poisonDeath();
            }
        }
        else if (Input.GetButtonDown("Jump") && GetComponent<Rigidbody2D>().gravityScale == -4 && grounded)
        {
            GetComponent<Rigidbody2D>().gravityScale = 4;
            rotate();
            grounded = false;
            som[2].Play();
        }
        else if (Input.GetButtonDown("Jump") && GetComponent<Rigidbody2D>().gravityScale == 4 && grounded)
        {
            GetComponent<Rigidbody2D>().gravityScale = -4;
            rotate();
            grounded = false;
            som[2].Play();
        }

    }	
	
	void OnCollisionEnter2D(Collision2D obj) {
		// Corpses count as ground, so dead bodies can be stood and jumped on.
		if (obj.transform.tag == "ground" || obj.transform.tag == "deadBody") {
			grounded = true;
		}
		else if (obj.transform.tag == "spike" && alive == true) {
			death ();
		}
	}
	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.transform.tag == "willDie" && alive == true) {
			death ();
		}
		if (obj.transform.tag == "plataformJump") {
			grounded = true;
		}
	}

	/// <summary>
	/// Checking on Stay as well as Enter kills a body already standing on a floor that redFloor
	/// retags to "willDie".
	/// </summary>
	void OnTriggerStay2D(Collider2D obj) {
		if (obj.transform.tag == "willDie" && alive == true) {
			death ();
		}
	}

	/// <summary>
	/// Swaps the sprite on child 0 of this body with child 0 of the touched corpse, but only while
	/// canChange is set; the flag is cleared afterwards so one press swaps once.
	/// </summary>
	void OnCollisionStay2D(Collision2D obj){
		if(obj.transform.tag == "deadBody" && 
		   obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite !=null && canChange == true){

			var myItemSprite = transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;

			transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;

			obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = myItemSprite;
			canChange = false;
		}
	}

	/// <summary>
	/// Mirrors death() with a purple tint and a poison effect, and always adds to the kill count
	/// and takes one from the poison stock.
	/// </summary>
	void poisonDeath(){
		GameObject poison = Instantiate (drinkPoison, transform.position, Quaternion.identity) as GameObject;
		Destroy (poison , 3);
		alive = false;
		sprite.color = new Color (0.75f, 0.4f, 0.75f, 1f);
		GetComponent<Rigidbody2D>().mass = 7;
		transform.tag = "deadBody";
		anim.SetBool ("jump", false);
		anim.SetBool ("walking", false);
		// Destroy is deferred to the end of the frame, so the rest of this method still runs.
		Destroy (GetComponent<basics> ());
		transform.Rotate (0, 0, -90);
        som[1].Play();
        GameObject.Find("spawner").GetComponent<spawner> ().newPlayer ();
		GameObject.Find("killCount").GetComponent<deathCount> ().IncreaseCount();
		GameObject.Find ("poisonQtd").GetComponent<poisonCount> ().DecreasePoison ();
	}

	void death(){
		// The spawner sets firstDeath on every player after the first, so only the first spawned
		// player can start the tutorial, and only at checkpoint 1.
		if(firstDeath == false && PlayerPrefs.GetInt("spawner") == 1){
			GameObject.Find("sign").GetComponent<tutoScript>().StartCoroutine("tuto2");
			firstDeath = true;
		}
		GameObject death = Instantiate (deathAnimation, transform.position + new Vector3(0.1f , 0.6f, 0f) , Quaternion.identity) as GameObject;
		Destroy (death , 3);
		alive = false;
		sprite.color = new Color (0.5f, 0.5f, 0.5f, 1f);
		GetComponent<Rigidbody2D>().mass = 7;
		transform.tag = "deadBody";
		anim.SetBool ("jump", false);
		anim.SetBool ("walking", false);
		Destroy (GetComponent<basics> ());
		transform.Rotate (0, 0, -90);
        som[1].Play();
        GameObject.Find("spawner").GetComponent<spawner> ().newPlayer ();
		// Boss-level deaths are not added to the casualty count.
		if(bossLevel == false){
			GameObject.Find("killCount").GetComponent<deathCount> ().IncreaseCount();
		}
	}

	void rotate(){
			// Euler (0, 180, 180) equals a half turn about x, so the body goes upside down while
			// keeping its facing.
			transform.Rotate (new Vector3(0, 180f, 180f));
		}

	void viraCima(){
		transform.Rotate(Vector3.up);
	}

}

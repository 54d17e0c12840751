/*
 * Positions the camera using the saved PlayerPrefs checkpoint value spawner and the object tagged
 * player. While a player exists and has been grounded, the camera eases so that the player sits at
 * a fixed viewport point. When no player is found, the camera eases back to the fixed camera point
 * of the current checkpoint. Start and Update hold the same checkpoint table of points.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	GameObject target;
	public float dampTime = 1f;
	private Vector3 velocity = Vector3.zero;
	bool grounded;
	bool following;
	Vector3 targetPosition;
	int spawn;
    private int spawn1 = 1;
    public bool bossLevel;

	void Start(){
		spawn = PlayerPrefs.GetInt ("spawner");
    
        // target is still unassigned here, so it is null and the camera snaps to the checkpoint
        // point. Values outside 1 to 6, including the 0 that GetInt returns for a missing key,
        // leave the camera where it is.
        if (target == null && spawn == 1){
			this.transform.position = new Vector3(0.3f, -0.6f,-10);
		}//End if
		else if (target == null && spawn == 2){
			this.transform.position = new Vector3(45.8f, -0.6f,-10);
		}
		//End else if 2
		else if (target == null && spawn == 3){
			this.transform.position = new Vector3(100.8f, -0.6f,-10);
		}
		//End else if 3
		else if (target == null && spawn == 4){
			this.transform.position = new Vector3(139.1f, 1f,-10);
		}//End else if 4
		else if (target == null && spawn == 5){
			this.transform.position = new Vector3(195.95f, 1f,-10);
		}//End else if 5
        if (target == null && spawn == 6)
        {

            this.transform.position = new Vector3(-0.9f, 1f, -10);
        }
	}// End void start

	// Update is called once per frame
	void Update () {
		spawn = PlayerPrefs.GetInt ("spawner");
		// The player is searched for every frame, so a respawned player is picked up as soon as it
		// exists.
		target = GameObject.FindGameObjectWithTag ("player");
		if(target != null)
			grounded = target.GetComponent<basics> ().grounded;
		else{
			// With no player, following is cleared, but grounded keeps its last value and can set
			// following again just below.
			following = false;
		}
		
		// Once following is true, the camera follows the player even while it is in the air.
		if(grounded){
			following = true;
		}
		if(target != null && following){
			//Change offset in viewport space to offset in world space

            if (!bossLevel)
            {
                // The offset is the world distance between the player and viewport point (0.3,
                // 0.28) at the player's depth, so the player settles 30% from the left and 28%
                // from the bottom. If the player is at the viewport center, the x offset is 0.2 of
                // the view width and the camera moves right.
                Vector3 screenPosition = GetComponent<Camera>().WorldToViewportPoint(target.transform.position);
                //Calculate the corresponding World positions for the offsets.
                Vector3 offset = target.transform.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.3f, 0.28f, screenPosition.z));
                Vector3 destination = transform.position + offset;
                transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
            }//End if 
            
            else 
            {
                Vector3 screenPosition = GetComponent<Camera>().WorldToViewportPoint(target.transform.position);
                Vector3 offset = target.transform.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.3f, -0.2f, screenPosition.z));
                Vector3 destination = transform.position + offset;
                // On the boss level the height is fixed at 0.8, so only x follows the player.
                destination.y = 0.8f;
                transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
            }//End else
		}//End if target
		
		if(target == null && spawn == 1){
			targetPosition = new Vector3(0.3f, -0.6f,-10);
            // While the player is absent, the camera eases back to the checkpoint's camera point
            // with a 1.5 s smoothing time.
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
		}//End else if
		else if (target == null && spawn == 2){
			targetPosition = new Vector3(45.8f, -0.6f,-10);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
		}
		//End else if 2
		else if (target == null && spawn == 3){
			targetPosition = new Vector3(100.8f, -0.6f,-10);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
		}
		//End else if 3
		else if (target == null && spawn == 4){
			targetPosition = new Vector3(139.1f, 1f,-10);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
		}//End else if 4
		else if (target == null && spawn == 5){
			targetPosition = new Vector3(195.95f, 1f,-10);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
		}//End else if 5
        else if (target == null && spawn == 6) {
            targetPosition = new Vector3(-0.9f, 1f, -10);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1.5f);
        }

	}//End void update

	
}//End class

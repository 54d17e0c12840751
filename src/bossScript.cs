/*
 * Flips gravity on each Jump press. The Rigidbody2D gravityScale toggles between 5 and -5, and
 * each switch also turns the object 180 degrees about y and z.
 */
using UnityEngine;

public class bossScript : MonoBehaviour {
    private bool goUp = true;
    private float targetAngle = 180;
    private float turnSpeed = 1f; 

	// Use this for initialization
	void Start () {
 
     }

     void Update()
     {

         // Any starting value other than 5 becomes 5 on the first press. The else branch is
         // reached only when the scale is already 5.
         if (Input.GetButtonDown("Jump") && GetComponent<Rigidbody2D>().gravityScale != 5)
         {
             GetComponent<Rigidbody2D>().gravityScale = 5;
             viraCima();
         }//End first **IF

         else if (Input.GetButtonDown("Jump") && GetComponent<Rigidbody2D>().gravityScale != -5)
             {
                 GetComponent<Rigidbody2D>().gravityScale = -5;
                 viraBaixo();
             }//End Else If
     }//End void update

     void viraBaixo()
     {
         transform.Rotate(new Vector3(0, 180, 180));
     }//End void virabaixo;

     void viraCima()
     {
         transform.Rotate(new Vector3(0, 180, 180));
     }//End void viraCima
}

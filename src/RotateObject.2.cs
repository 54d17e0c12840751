/*
 * Spins the object about its local up axis at 7 degrees per second while rotate is true.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

    public bool rotate = true;

	void Start () {
        rotate = true;
	}

    private void Update()
    {

        if (rotate)
        {
            transform.Rotate(Vector3.up * (7 * Time.deltaTime));
        }

    }//End Update


}//End class

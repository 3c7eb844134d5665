/*
 * Keeps this object inside a 70-unit square on the x-z plane by pulling it back just inside ±35
 * whenever it crosses.
 */
using UnityEngine;

public class joystickBoundaries : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // The else-if chain corrects only one axis per frame. At x=36 and z=40, x is set to 34.9
        // now and z on the next frame.
        if (transform.position.x > 35) {
            transform.position = new Vector3(34.9f, transform.position.y, transform.position.z);
        } else if (transform.position.x < -35) {
            transform.position = new Vector3(-34.9f, transform.position.y, transform.position.z);
        } else if (transform.position.z > 35) {
            transform.position = new Vector3(transform.position.x, transform.position.y, 34.9f);
        } else if (transform.position.z < -35) {
            transform.position = new Vector3(transform.position.x, transform.position.y, -34.9f);
        }

	}
}

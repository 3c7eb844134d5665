/*
 * Holds this object's pitch between topAngle and botAngle every frame.
 */
using UnityEngine;

public class lockRotation : MonoBehaviour {
    public float topAngle;
    public float botAngle;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // eulerAngles.x lies between 0 and 360, so each limit acts on an 80-degree window beyond
        // it. With topAngle 300, x from 220 to 300 snaps to 300; with botAngle 60, x from 60 to
        // 140 snaps to 60.
        if (transform.rotation.eulerAngles.x < topAngle && transform.rotation.eulerAngles.x > (topAngle - 80)) {
                Debug.Log("top angle" + transform.rotation.eulerAngles.x);
                 transform.localRotation = Quaternion.Euler(topAngle, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
        } else if (transform.rotation.eulerAngles.x > botAngle) {
            if (transform.rotation.eulerAngles.x < (botAngle + 80) ) {
                Debug.Log("bot angle is " + transform.rotation.eulerAngles.x );
                 transform.localRotation = Quaternion.Euler(botAngle, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
            }
        }
	}
}

using UnityEngine;
using UnityEngine.EventSystems;

public class lookAtObject : MonoBehaviour {

    GameObject objectToLookAt; 

	// Use this for initialization
	void Start () {
        // Depends on an object named exactly "MainCamera".
        objectToLookAt = GameObject.Find("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {

        transform.LookAt(objectToLookAt.transform, Vector3.up);
         // Keep only the yaw so the object turns toward the camera without tilting.
         transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
	}
}

using UnityEngine;

public class cameraBehaviour : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Horizontal mouse movement yaws this object about its Y axis every frame.
        float yaxis = Input.GetAxis("Mouse X");

        transform.Rotate(new Vector3(0.0F, yaxis, 0.0F));       



    }
}

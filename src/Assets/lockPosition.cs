using UnityEngine;

public class lockPosition : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Any local height below 0.1, negatives included, snaps back to 0.
        if (transform.localPosition.y < .1f) {
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }
    }
}

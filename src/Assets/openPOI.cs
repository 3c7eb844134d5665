using UnityEngine;

public class openPOI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any collider entering shows the first child and any leaving hides it, whichever collider it
    /// is.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    void OnTriggerExit(Collider other) {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}

using UnityEngine;

public class goToURL : MonoBehaviour {

    public string url;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void goToVideo() {
        // Hands url to the platform as is; nothing here checks it.
        Application.OpenURL(url);
    }
}

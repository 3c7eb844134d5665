using UnityEngine;
using UnityEngine.UI;

public class mainManager : MonoBehaviour {

    public audioController myAudio;
    public infoManager myInfo;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void updateLocation(int i, string locationName) {
        myAudio.changeAudio(i);

        myInfo.updateLocationIndex(i);

        // This runs after changeAudio so the clip for index i is the one that starts.
        myAudio.playCurrentAudio();

    }
}

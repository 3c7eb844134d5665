/*
 * Shows one location's details at a time. updateLocationIndex writes the title and body text for
 * an index, then swaps the scripture and media panels. It destroys the current panel instances and
 * instantiates copies of the prefabs at that index under their containers. InfoTitles, InfoTexts,
 * MediaPanels and ScripturePanels are all read with the same index, so they must line up and cover
 * every index passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class infoManager : MonoBehaviour {

    public GameObject InfoPanel;
    public GameObject MediaPanel;
    public GameObject ScripturePanel;
    public GameObject frontImage;

    public string[] InfoTitles;
    public string[] InfoTexts;

    public GameObject[] MediaPanels;
    public GameObject[] ScripturePanels;

    private int prevLoc = 13;
    private int currentLocationIndex;

    GameObject tempScripturePanel;
    GameObject tempMediaPanel;

    // Use this for initialization
    void Start () {

        // Before any location is chosen, the entries at index 13 are shown, so both prefab arrays
        // need at least 14 entries.
        tempScripturePanel = Instantiate(ScripturePanels[13]);
        tempScripturePanel.transform.SetParent(ScripturePanel.transform, false);

        tempMediaPanel = Instantiate(MediaPanels[13]);
        tempMediaPanel.transform.SetParent(MediaPanel.transform, false);
    }
    
	// Update is called once per frame
	void Update () {

    }

    public void updateLocationIndex(int i) {

        currentLocationIndex = i;

        //update the info panel's info to the correct location
        InfoPanel.transform.GetChild(0).GetComponent<Text>().text = InfoTitles[currentLocationIndex];
        InfoPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = InfoTexts[currentLocationIndex];

        updateScriptures(i);
        updateMedia(i);
    }

    void updateScriptures(int i) {
        Destroy(tempScripturePanel);
        // A null ScripturePanels entry leaves that container empty. MediaPanels has no such check.
        if (ScripturePanels[i] != null) {
            tempScripturePanel = Instantiate(ScripturePanels[i]);
            tempScripturePanel.transform.SetParent(ScripturePanel.transform, false);
        }
    }

    void updateMedia(int i) {

        Destroy(tempMediaPanel);
        prevLoc = i;
        tempMediaPanel = Instantiate(MediaPanels[i]);
        tempMediaPanel.transform.SetParent(MediaPanel.transform, false);
    }
}

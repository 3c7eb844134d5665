/*
 * Marks one of three tab buttons as selected. Each show method enables the chosen button's Image
 * and tints its label with chosenColor, then disables the other two Images and resets their labels
 * to defaultColor. The three methods differ only in which index they choose (0, 1 or 2). So
 * buttons needs at least three entries, each with an Image and a first child carrying a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class infoPanelManager : MonoBehaviour {

    public GameObject[] buttons;
    public Color chosenColor;
    public Color defaultColor;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void showInfoPanel(){
        // Turning the Image on or off is what draws or hides the highlight; the button objects
        // themselves are never deactivated here.
        buttons[0].GetComponent<Image>().enabled = true;
        buttons[1].GetComponent<Image>().enabled = false;
        buttons[2].GetComponent<Image>().enabled = false;

        buttons[0].transform.GetChild(0).GetComponent<Text>().color = chosenColor;
        buttons[1].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
        buttons[2].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
    }

    public void showMediaPanel(){
        buttons[1].GetComponent<Image>().enabled = true;
        buttons[0].GetComponent<Image>().enabled = false;
        buttons[2].GetComponent<Image>().enabled = false;

        buttons[1].transform.GetChild(0).GetComponent<Text>().color = chosenColor;
        buttons[0].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
        buttons[2].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
    }

    public void showScripturePanel(){
        buttons[2].GetComponent<Image>().enabled = true;
        buttons[0].GetComponent<Image>().enabled = false;
        buttons[1].GetComponent<Image>().enabled = false;

        buttons[2].transform.GetChild(0).GetComponent<Text>().color = chosenColor;
        buttons[0].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
        buttons[1].transform.GetChild(0).GetComponent<Text>().color = defaultColor;
    }
}

/*
 * On click, puts this button's sprite into the first child of the info screen's front image and
 * shows that image. The front image is found once in Start through the object named "InfoScreen".
 */
using UnityEngine;
using UnityEngine.UI;

public class swapImagesOnClick : MonoBehaviour
{
    public Sprite Image;
    GameObject Background;
    infoManager infoScreen;
    void Start()
    {
        Button changeImage = GetComponent<Button>();
        changeImage.onClick.AddListener(TaskOnClick);

        infoScreen = GameObject.Find("InfoScreen").GetComponent<infoManager>();
        Background = infoScreen.frontImage;

    }

    void Update()
    {
        
    }

    void TaskOnClick()
    {
        
        Background.transform.GetChild(0).GetComponent<Image>().sprite = Image;
        Background.SetActive(true);


    }
}

/*
 * Highlights one child button image at a time. highlightButton first clears the colour of the
 * child highlighted last, then fades the chosen child from the transparent colour to the solid
 * colour in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JumpToHighlight : MonoBehaviour
{
    Image buttonImage;
    public Color32 transparent;
    public Color32 solid;
    /// <summary>
    /// Both indexes start at child 13, so the first call clears child 13 unless child 13 is the one
    /// chosen.
    /// </summary>
    public int prevLoc = 13 ;
    int currentLoc = 13;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void highlightButton(int i)
    {
        currentLoc = i;

        deselectOtherButtons();
        prevLoc = i;

        buttonImage = transform.GetChild(i).GetComponent<Image>();
        StartCoroutine(FadeTo(0.8f));
        
    }

    void deselectOtherButtons()
    {
        if (prevLoc != currentLoc)
        {
            transform.GetChild(prevLoc).GetComponent<Image>().color = new Color(0, 0.4f, 0.8f, 0);
        }
    }

    IEnumerator FadeTo(float aTime)
    {
        // t advances by frame time divided by aTime, so with 0.8 the fade takes about 0.8 seconds.
        // The loop stops before t reaches 1, so the last colour written is close to solid but not
        // quite solid.
        for (float t = 0.0f; t < 1.0; t += Time.deltaTime / aTime)
        {
            Color32 newColor = Color32.Lerp(transparent, solid, t);
            buttonImage.color = newColor;
            yield return null;
        }
    }
}

/*
 * Fades an image object toward fadeInColor and back. FadeInFadeOut starts a fade-in over the given
 * duration, and a coroutine starts the fade-out after one second. Update moves the transition
 * value each frame and applies the blended colour. Once the value leaves 0–1 it stops, and after a
 * fade-out it hides the image. Awake stores the instance in a static property.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fadeManager : MonoBehaviour
{
    public static fadeManager Instance { get; set; }

    public Color fadeInColor;
    public Color originalColor;
    public GameObject thisImage;

    bool isInTransition;
    float transition;
    bool isShowing;
    float duration;

    private void Awake()
    {
        Instance = this;
    }

    void Fade(bool showing, float duration)
    {
        isShowing = showing;
        isInTransition = true;
        this.duration = duration;
        transition = (isShowing) ? 0 : 1;
    }
    public void FadeInFadeOut(float duration)
    {
        Fade(true, duration);
        StartCoroutine(waitForFade(1.0f));
    }
    IEnumerator waitForFade(float duration)
    {
        yield return new WaitForSeconds(duration);
        // This passes the wait's value of 1.0, so the fade-out always lasts one second.
        Fade(false, duration);
    }
    // Update is called once per frame
    void Update()
    {
        if (!isInTransition)
            return;
        thisImage.SetActive(true);
        transition += (isShowing) ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (1 / duration);
        
        thisImage.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(originalColor, fadeInColor, transition);
        if (transition > 1 || transition < 0)
        {
            if (!isShowing)
            {
                thisImage.SetActive(false);
            }
            isInTransition = false;
        }
    }

}

/*
 * Controls one entry of an array of animation objects, chosen by index through
 * changeCurrentAnimation. Playing activates the object, sets the Animator's "start" bool and
 * restores speed 1. Pausing sets the speed to 0. Hiding clears "start" and deactivates the object.
 * It also switches the screen sleep timeout.
 */
using UnityEngine;

public class animationController : MonoBehaviour
{
    public GameObject[] animations;
    public int currentAnimation;
    bool sleepMode = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void pauseAnimation()
    {
        // Empty array slots are skipped, but an index outside the array still throws.
        if (animations[currentAnimation] != null)
        {
            animations[currentAnimation].GetComponent<Animator>().speed = 0;
        }
    }

    public void hideAnimation()
    {
        if (animations[currentAnimation] != null)
        {
            animations[currentAnimation].GetComponent<Animator>().SetBool("start", false);
            animations[currentAnimation].SetActive(false);
        }
    }

    public void playAnimation()
    {
        if (animations[currentAnimation] != null)
        {
            animations[currentAnimation].SetActive(true);
            animations[currentAnimation].GetComponent<Animator>().SetBool("start", true);
            animations[currentAnimation].GetComponent<Animator>().speed = 1;
        }
    }

    public void changeCurrentAnimation(int i)
    {
        currentAnimation = i;
    }
    
    public void changeSleepMode(bool mode)
    {
        sleepMode = mode;
        // true restores the device's own sleep setting, and false keeps the screen awake.
        if (mode == true)
        {
            UnityEngine.Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
        else
        {
            UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
    }
}

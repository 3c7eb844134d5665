/*
 * Each Toggle call swaps which of two arrow objects is active. From the closed state it hides the
 * left arrow and shows the right one, and the next call reverses that.
 */
using UnityEngine;

public class arrowToggle : MonoBehaviour
{
    public GameObject leftArrow;
    public GameObject rightArrow;
    bool closed = true;

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void Toggle()
    {
        if (closed)
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(true);
            closed = false;
        }
        else
        {
            rightArrow.SetActive(false);
            leftArrow.SetActive(true);
            closed = true;
        }
    }

}

/*
 * Turns off the Button component on every direct child, then a coroutine turns them all back on
 * after one second. If this is called again within that second, a second timer starts, but the
 * first timer still re-enables the buttons one second after the first call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class disableButtonsForAbit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void disableAllButtons()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<Button>().enabled = false;
        }
        StartCoroutine(waitToEnable());
    }
    
    void enableAllButtons()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<Button>().enabled = true;
        }
    }
    IEnumerator waitToEnable()
    {
        yield return new WaitForSeconds(1);
        enableAllButtons();
    }
}

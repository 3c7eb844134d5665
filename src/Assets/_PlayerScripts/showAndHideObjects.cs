/*
 * While a collider is inside this trigger, the enterToHide objects are inactive and the
 * enterToShow objects are active. Leaving reverses both lists.
 */
using UnityEngine;

public class showAndHideObjects : MonoBehaviour
{
    public GameObject[] enterToHide;
    public GameObject[] enterToShow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        foreach (GameObject g in enterToHide)
        {
            g.SetActive(false);
        }

        foreach (GameObject g in enterToShow)
        {
            g.SetActive(true);
        }

    }

    /// <summary>
    /// Any single collider leaving restores both lists, even if another collider is still inside.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        foreach (GameObject g in enterToHide)
        {
            g.SetActive(true);
        }

        foreach (GameObject g in enterToShow)
        {
            g.SetActive(false);
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class toggleGameObject : MonoBehaviour
{
    public GameObject panelToToggle;
    public bool mySwitch;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The panel state comes only from mySwitch. If mySwitch starts true with the panel hidden, the
    /// first call leaves the panel hidden.
    /// </summary>
    public void toggleImages()
    {
        mySwitch = !mySwitch;
        panelToToggle.SetActive(mySwitch);
    }
    
    IEnumerator waitForAnimation()
    {
        yield return new WaitForSeconds(0);
        panelToToggle.SetActive(false);
    }

}

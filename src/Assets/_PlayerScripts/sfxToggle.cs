using UnityEngine;

public class sfxToggle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Shows or hides this object to match the toggle value.
    /// </summary>
    public void ValueChanged(bool boolean)
    {
        gameObject.SetActive(boolean);
       
    }
}

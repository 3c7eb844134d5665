using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class doubleTap : MonoBehaviour
{
    private bool UIon;
    public GameObject joystick;
    public bool inSky = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
	// Only a single touch outside UI counts, and only on the Began phase of its second tap.
	if (Input.touchCount == 1 && !IsPointerOverUIObject(Input.GetTouch(0))) {
            Touch touch = Input.GetTouch(0);
            
            if (touch.tapCount == 2 && touch.phase == TouchPhase.Began)
            {
                toggleUI();
            }
        }
    }

    void toggleUI()
    {
        // UIon is applied before it is flipped, so the child takes the old value. Because UIon
        // starts false, the first double tap hides it.
        transform.GetChild(0).gameObject.SetActive(UIon);

        // In sky view the joystick is hidden whichever way the UI toggles.
        if (inSky)
        {
            joystick.SetActive(false);
        }

        UIon = !UIon;
    }

    bool IsPointerOverUIObject(Touch t)
    {
        // Create PointerEventData for the current EventSystem
        PointerEventData current = new PointerEventData(EventSystem.current);
        // Set required parameters, in this case, touch position
        current.position = t.position;
        // Create list to receive all results
        List<RaycastResult> results = new List<RaycastResult>();
        // Raycast it
        EventSystem.current.RaycastAll(current, results);
        if (results.Count > 0)
            return true;
        return false;
    }
}

using UnityEngine;

public class ControlCameraOffset : MonoBehaviour
{
    public Camera myCam;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Moves this object to the surface hit at screen centre, up to 3000 units away. On a miss it
    /// stays where it was.
    /// </summary>
    public void changePosition()
    {
        Ray ray = myCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 3000.0f))
        {
            gameObject.transform.position = hit.point;
        }
    }
}

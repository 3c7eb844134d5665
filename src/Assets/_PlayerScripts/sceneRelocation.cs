using UnityEngine;

public class sceneRelocation : MonoBehaviour
{
    public GameObject centerOfScene;
    public GameObject tabCenter;

    Vector3 myGroundPosition;
    Vector3 tabernaclePosition;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This object moves to centerOfScene's ground point (y 0). tabCenter is read before the move,
    /// so child 0 lands where tabCenter was.
    /// </summary>
    public void moveScene()
    {
        myGroundPosition = new Vector3(centerOfScene.transform.position.x, 0 , centerOfScene.transform.position.z);
        tabernaclePosition = tabCenter.transform.position;


        transform.position = myGroundPosition;
        
        transform.GetChild(0).position = tabernaclePosition;
    }
}

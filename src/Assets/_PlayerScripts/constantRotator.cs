using UnityEngine;

public class constantRotator : MonoBehaviour
{
    public float speedx;
    public float speedy;
    public float speedz;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speeds are degrees per second; scaling by deltaTime keeps the spin independent of frame
        // rate.
        transform.Rotate(speedx * Time.deltaTime, speedy * Time.deltaTime, speedz * Time.deltaTime);
    }
}

/*
 * Handles single-finger input for the player. In sky mode, a drag moves this object across the
 * ground relative to the first child's heading, and release asks playerManager to recenter. In
 * ground mode, a drag rotates the first child starting from its pose when the touch began. A
 * finger over UI is ignored, and pitch is limited to botAngle and topAngle every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class oneFingerMovement : MonoBehaviour
{
    public playerManager myPlayerManager;
    public bool inSky = true;

    public float botAngle;
    public float topAngle;

    Vector2 startPoint = Vector2.zero;
    bool startSlide = false;
    bool startRot = false;

    Vector2 firstpoint = new Vector2();
    Vector2 secondpoint = new Vector2();
    private float xAngle = 0.0f; //angle for axes x for rotation
    private float yAngle = 0.0f;
    private float xAngTemp = 0.0f; //temp variable for angle
    private float yAngTemp = 0.0f;
    Vector2 direction;
    float speed;
    // Start is called before the first frame update
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
        if (inSky == true)
        {
            skyMovement();
        }
        else
        {
            groundCamRotation();
        }
    }

    //moving around in the sky
    void skyMovement()
    {
        if (Input.touchCount == 1 && !IsPointerOverUIObject(Input.GetTouch(0)))
        {
            Touch touch = Input.GetTouch(0);
            Vector2 direction = Vector2.zero;
            float speed = 0.0f;
            if (touch.phase == TouchPhase.Began)
            {
                
                startSlide = true;
                touch = Input.GetTouch(0);
                direction = Vector2.zero;
                speed = 0.0f;
            }
            else if (touch.phase == TouchPhase.Moved && startSlide)
            {

                direction = touch.deltaPosition.normalized;
                // Speed is this frame's drag distance times 0.08; for example, a 50-pixel drag
                // moves 4 units.
                speed = touch.deltaPosition.magnitude * 0.08f;
                
                // Forward is flattened to y = 0, so dragging never changes height. It is not
                // renormalised, so when the camera is pitched steeply, forward motion is slower.
                Vector3 newZAxis = new Vector3(transform.GetChild(0).forward.x, 0, transform.GetChild(0).forward.z);

                // Both moves use the negative of the drag, so this object moves opposite to the
                // finger.
                transform.Translate(-direction.y * speed * newZAxis, Space.World);
                transform.Translate(-direction.x * speed * transform.GetChild(0).right, Space.World);


            }
            else if (touch.phase == TouchPhase.Ended)
            {
                if (startSlide)
                {
                    myPlayerManager.changeCenterOfTabPosition();
                    startSlide = false;
                }
            }
        }

        // A mouse release also recenters and clears the drag, whether or not a drag took place.
        if (Input.GetMouseButtonUp(0) == true)
        {
            mouseDistance = 0;
            myPlayerManager.changeCenterOfTabPosition();
            startSlide = false;
        }
    }

    float mouseDistance;
    Vector2 lastPosition;
    //rotating the camera in normal view
    void groundCamRotation()
    {
        if (Input.touchCount == 1 && !IsPointerOverUIObject(Input.GetTouch(0)))
        {
            Touch touch = Input.GetTouch(0);
            setUpRotateCamera(touch);
        }
        else if (Input.touchCount == 1 && IsPointerOverUIObject(Input.GetTouch(0)))
        {
            // A touch over UI cancels rotation. A drag that slides onto a button stops rotating
            // until a new touch begins.
            startRot = false;
        }
        else if (Input.touchCount == 2)
        {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);
            checkMutliTouches(touch1, touch2);
        }

        checkAngles();
    }

    void setUpRotateCamera(Touch touch)
    {
        if (touch.phase == TouchPhase.Began)
        {
            firstpoint = touch.position;
            // The angles are captured once at touch start. Each Moved frame then sets the rotation
            // from this base plus the total drag, so per-frame changes do not add up.
            yAngTemp = transform.GetChild(0).rotation.eulerAngles.y;
            xAngTemp = transform.GetChild(0).rotation.eulerAngles.x;
            startRot = true;
        }
        else if (touch.phase == TouchPhase.Moved && startRot)
        {
            secondpoint = touch.position;
            rotateCamera();
        }
    }

    void rotateCamera()
    {
        // Dragging the full screen width changes yaw by 180 degrees, and the full height changes
        // pitch by 90. For example, on a screen 1000 pixels wide, a 250-pixel drag to the right
        // lowers yaw by 45. Roll is forced to 0.
        yAngle = yAngTemp - (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
        xAngle = xAngTemp + (secondpoint.y - firstpoint.y) * 90.0f / Screen.height;
       
       
        transform.GetChild(0).rotation = Quaternion.Euler(xAngle, yAngle, 0.0f);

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

    /// <summary>
    /// With two fingers, the finger not over UI drives rotation. If both fingers are over UI, or
    /// neither is, a second finger landing stops rotation.
    /// </summary>
    void checkMutliTouches(Touch touch1, Touch touch2)
    {
        if (!IsPointerOverUIObject(touch1) && IsPointerOverUIObject(touch2))
        {
            setUpRotateCamera(touch1);
        }
        else if (IsPointerOverUIObject(touch1) && !IsPointerOverUIObject(touch2))
        {
            setUpRotateCamera(touch2);
        }
        else if (touch2.phase == TouchPhase.Began)
        {
            startRot = false;
        }
    }

    void checkAngles()
    {
        float x = transform.GetChild(0).rotation.eulerAngles.x;
        // Euler x is reported as 0–360. The 80-degree band below topAngle snaps to topAngle, and
        // the band above botAngle snaps to botAngle. For example, with topAngle 290, x 250 becomes
        // 290; with botAngle 60, x 100 becomes 60. Values outside both bands are left alone.
        if ((x < topAngle) && (x > topAngle - 80))
        {
            transform.GetChild(0).rotation = Quaternion.Euler(topAngle, transform.GetChild(0).rotation.eulerAngles.y, transform.GetChild(0).rotation.eulerAngles.z);
        }
        else if ((x > botAngle) && (x < botAngle+80))
        {
            transform.GetChild(0).rotation = Quaternion.Euler(botAngle, transform.GetChild(0).rotation.eulerAngles.y, transform.GetChild(0).rotation.eulerAngles.z);
        }


    }

}

/*
 * Rotates this object about its local y axis with a two-finger twist in sky mode. Each frame the
 * static turn values are reset. When two fingers are down, the first is not over UI and either
 * finger moved, it compares the line between the fingers now and one frame earlier and applies the
 * difference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class twoFingerRotate : MonoBehaviour
{
	public float minTurnAngle = 0.5f;

	public static float turnAngleDelta;
	public static float turnAngle;

	/// <summary>
	/// About 0.785, so the scene turns by roughly three quarters of the finger twist.
	/// </summary>
	const float pinchTurnRatio = Mathf.PI / 4;
	Quaternion desiredRotation;
    public bool inSky = true;
    float skyboxRotation = 0.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Reset every frame, so the static values hold only this frame's twist.
        turnAngle = 0;
        turnAngleDelta = 0;
       
        if (inSky == true)
        {
			checkTouches();
		}
    }

    void checkTouches()
    {
        if (Input.touchCount == 2 && !IsPointerOverUIObject(Input.GetTouch(0)))
        {
        	// Starting from the current rotation means each frame's turn is added to the previous
        	// one.
        	desiredRotation = transform.localRotation;
            Touch touch = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);
            if (touch.phase == TouchPhase.Moved || touch2.phase == TouchPhase.Moved)
            {
                rotateScene(touch, touch2);
            }
        }
    }
    	
    void rotateScene(Touch touch1, Touch touch2)
    {
        turnAngle = Angle(touch1.position, touch2.position);
        var turnAnglePrev = Angle(
            touch1.position - touch1.deltaPosition,
            touch2.position - touch2.deltaPosition);
        turnAngleDelta = Mathf.DeltaAngle(turnAnglePrev, turnAngle);

        // adapt sensitivity to match the one of panning by touch
        if (Mathf.Abs(turnAngleDelta) > minTurnAngle)
        {
            // For example, a 4-degree twist in one frame becomes about 3.14 degrees.
            turnAngleDelta *= pinchTurnRatio;
        }
        else {

            // A twist of minTurnAngle or less (0.5 by default) applies no turn this frame.
            turnAngle = turnAngleDelta = 0;
        }

        var turnVector = Vector3.zero;
        turnVector.y = -turnAngleDelta;

        desiredRotation *= Quaternion.Euler(turnVector);
        transform.localRotation = desiredRotation;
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
    /// Returns the direction from pos1 to pos2 in degrees, 0–360, counter-clockwise from +x.
    /// Vector2.Angle only gives 0–180, so the sign of the cross product picks the side. For
    /// example, a direction of (0,1) gives 90 and (0,-1) gives 270.
    /// </summary>
    static float Angle(Vector2 pos1, Vector2 pos2)
    {
        var from = pos2 - pos1;
        var to = new Vector2(1, 0);

        var result = Vector2.Angle(from, to);
        var cross = Vector3.Cross(from, to);

        if (cross.z > 0)
        {
            result = 360f - result;
        }

        return result;
    }

}

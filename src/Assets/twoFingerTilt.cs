/*
 * Tilts this object's pitch with a vertical two-finger drag. Update finds the midpoint of the two
 * fingers, measures how far it has moved from startPoint and adds a scaled amount to the x angle.
 * It then calls changeCenterOfTabPosition on the playerManager. changeTilt turns the gesture off
 * and levels the pitch.
 */
using UnityEngine;

public class twoFingerTilt : MonoBehaviour {

    public playerManager myGameManager;
    static float MAX_DIFFERENCE = 150;

    Vector2 startPoint;
    float angle;
    bool tilt = true;
    public float fingerMaxDistance;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (tilt && Input.touchCount == 2) {
            // 若為兩指觸碰時
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            Debug.Log("Distance is "+ Vector2.Distance(touch1.position, touch2.position));
            if (Vector2.Distance(touch1.position, touch2.position) < fingerMaxDistance) {

                Vector2 midPoint = getMidPoint(touch1, touch2);

                if (isBegun(touch1, touch2)) {
                    // 判斷是否為開始觸控
                    startPoint = midPoint;
                }

                // startPoint also resets while either finger rests, so the difference measures
                // travel since the last pause. During a continuous drag the difference keeps
                // growing, and the tilt speeds up.
                if (touch2.phase == TouchPhase.Stationary || touch1.phase == TouchPhase.Stationary) {
                    startPoint = midPoint;
                }

                Vector2 difference = startPoint - midPoint;

                Debug.Log("Tilt is : " + difference.y);




                // A 50-pixel dead zone ignores small drift. Moving the fingers up 100 pixels gives
                // difference.y = -100 and tiltValue = 100/150 ≈ 0.67 degrees added this frame.
                if (Mathf.Abs(difference.y) > 50) {
                    float tiltValue = -difference.y / MAX_DIFFERENCE;
                    angle = transform.localRotation.eulerAngles.x + tiltValue;

                    angle = checkAngle(angle);

                    transform.localRotation = Quaternion.Euler(angle, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);

                    myGameManager.changeCenterOfTabPosition();
                }
            }
        }
    }

    /// <summary>
    /// Because eulerAngles.x reads from 0 to 360, angles between 90 and 180 are held at 90, and
    /// angles above 190 are set to 0.
    /// </summary>
    float checkAngle(float angle) {
        if (angle > 90 && angle < 180) {
            return 90;
        } else if (angle > 90 && angle > 190) {
            return 0;
        }
        return angle;
    }

    public void changeTilt(bool tilt) {
        this.tilt = tilt;

        if (!tilt) {
            transform.localRotation = Quaternion.Euler(0, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
        }
    }

    static bool isBegun(Touch touch1, Touch touch2) {
        // 一或兩指為開始觸控
        return touch1.phase == TouchPhase.Began && touch2.phase == TouchPhase.Began ||
            touch1.phase == TouchPhase.Stationary && touch2.phase == TouchPhase.Began ||
            touch1.phase == TouchPhase.Moved && touch2.phase == TouchPhase.Began;
    }

    Vector2 getMidPoint(Touch touch1, Touch touch2) {
        return Vector2.Lerp(touch1.position, touch2.position, 0.5f);
    }
}

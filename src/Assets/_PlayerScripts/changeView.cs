/*
 * Moves the camera between a ground view and a sky view over half a second. toNormalView and
 * toBirdEyeView record the start and end pose and set move. FixedUpdate then calls moveToLocation
 * each physics step until the time runs out. The parent's height is recorded in Start, and the
 * ground view returns the parent to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class changeView : MonoBehaviour
{
    public bool useRotation = true;
    float lerpTime = 0.5f;
    bool move = false;
    float currentLerpTime;
    Vector3 startPos;
    Vector3 endPos;
    Quaternion angleStart;
    Vector3 angleEnd;

    private Transform target;

    public Transform SkyView;
    public Transform GroundView;

    float originalYposition;
    bool moveParent = false;

    Vector3 parentPos;
    Vector3 parentEnd;
    Transform parent;
    Transform myTransform;

    void Start()
    {
        myTransform = transform;
        parent = myTransform.parent;
        originalYposition = parent.position.y;
    }

    void FixedUpdate()
    {
        if (move)
        {
            moveToLocation();
        }
    }

    public void toNormalView(bool unlockRotation)
    {   
        useRotation = unlockRotation;
        currentLerpTime = 0f;

        startPos = myTransform.localPosition;
        endPos = GroundView.localPosition;

        angleStart = myTransform.localRotation;
        // Only the pitch comes from GroundView; the camera keeps its current yaw and roll.
        angleEnd = new Vector3(GroundView.localRotation.eulerAngles.x, myTransform.localRotation.eulerAngles.y, myTransform.localRotation.eulerAngles.z);

        moveParent = true;
        parentPos = parent.position;
        // Only the height changes: the parent goes back to the height recorded in Start and keeps
        // its x and z.
        parentEnd = new Vector3(parentPos.x, originalYposition, parentPos.z);

        move = true;
    }

    public void toBirdEyeView(bool unlockRotation)
    {
		setUseRotation(unlockRotation);
		if (parent.localRotation.eulerAngles.y > 90.5f || parent.localRotation.eulerAngles.y < 89.5f)
        {
            Debug.Log(parent.localRotation.eulerAngles.y);
            correctRotations();
        }
		
		currentLerpTime = 0f;

        startPos = new Vector3(0, SkyView.localPosition.y, 0);
        float zPos = SkyView.localPosition.z;
        float yPos = SkyView.localPosition.y;

        if (!unlockRotation)
        {
            Debug.Log("unlock false");
            endPos = new Vector3(0, yPos ,zPos);
        }
        else
        {
            Debug.Log("forward vector is" + transform.forward);
            // With rotation unlocked, the sky offset follows the camera heading. Forward (0,0,1)
            // gives (-zPos, yPos, 0), and forward (1,0,0) gives (0, yPos, zPos), the same as the
            // locked case.
            endPos = new Vector3(-myTransform.forward.z * zPos, yPos, myTransform.forward.x * zPos);
            
        }

        angleStart = myTransform.localRotation;


        angleEnd = new Vector3(SkyView.localRotation.eulerAngles.x, myTransform.localRotation.eulerAngles.y, myTransform.localRotation.eulerAngles.z);
        moveParent = false;
        move = true;
    }

	private void setUseRotation(bool unlockRotation)
	{
		useRotation = unlockRotation;
	}

	IEnumerator waitForAnimation(bool inNormal)
    {
       
        yield return new WaitForSeconds(1.5f);

        GetComponent<Animator>().enabled = false;
    }

    void debugRotations()
    {
    }

    void moveToLocation()
    {
        // lerp is elapsed time divided by 0.5. For example, after 0.25 s the position is halfway.
        // The step that passes 0.5 s clamps lerp to 1 and clears move.
        currentLerpTime += Time.deltaTime;

        if (currentLerpTime > lerpTime)
        {
            currentLerpTime = lerpTime;
            move = false;
        }

        float lerp = currentLerpTime / lerpTime;

        // Rotation does not use lerp. It is rebuilt from angleStart and angleEnd with step limits
        // of 360 and reapplied on every step while moving.
        if (useRotation) myTransform.localRotation = Quaternion.Euler(Vector3.RotateTowards(angleStart.eulerAngles, angleEnd, 360.0f, 360.0f));

       
        
        if (moveParent) parent.position = Vector3.Lerp(parentPos, parentEnd, lerp);

        myTransform.localPosition = Vector3.Lerp(startPos, endPos, lerp);
    }

    void correctRotations()
    {
        Debug.Log("fixing rotation");
        float yPos = parent.localRotation.eulerAngles.y - 90.0f;
        // Sets the parent's yaw to 90 and adds the removed amount to the camera's local yaw. For
        // example, a parent yaw of 120 gives 30, which is added to the camera.
        parent.localRotation = Quaternion.Euler(0, 90f, 0);
        myTransform.localRotation = Quaternion.Euler(myTransform.localRotation.eulerAngles.x, yPos + myTransform.localRotation.eulerAngles.y, myTransform.localRotation.eulerAngles.z);
    }

}

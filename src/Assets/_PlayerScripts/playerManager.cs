/*
 * Switches between ground and bird's-eye modes. Each switch does several things: it toggles the
 * sky collider, joystick and player capsule, sends the mode flag to the input components through
 * changeBooleans, and starts the camera move in changeView. It hides the view button just used;
 * after one second it shows the other button, and in sky mode it then recenters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerManager : MonoBehaviour
{
    public GameObject myCamera;
    public GameObject player;
    Rigidbody _rigidbody;
    public ControlCameraOffset centerOfTab;
    public GameObject scene;
    public GameObject joystick;
    public doubleTap UI;

    public GameObject AngelView;
    public GameObject NormalView;
    public GameObject skyCollider;
    public bool justJumped = true;

    // Start is called before the first frame update
    void Start()
    {
        _rigidbody = player.GetComponent<Rigidbody>();
        // Places the centre marker once at the point hit from the camera's screen centre.
        centerOfTab.changePosition();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void changeToNormalView(bool unlockRotation)
    {   
        skyCollider.SetActive(false);

        NormalView.GetComponent<Button>().enabled = false;
        NormalView.GetComponent<Image>().enabled = false;

        changeBooleans(false);
        joystick.SetActive(true);

        myCamera.GetComponent<changeView>().toNormalView(unlockRotation);
        player.GetComponent<CapsuleCollider>().enabled = true;
	
		  StartCoroutine(waitForAnimation(AngelView, false));
    }

    public void changeToBirdEyeView(bool unlockRotation)
    {
         skyCollider.SetActive(true);

        AngelView.GetComponent<Button>().enabled = false;
        AngelView.GetComponent<Image>().enabled = false;

        changeBooleans(true);
        joystick.SetActive(false);

        myCamera.GetComponent<changeView>().toBirdEyeView(unlockRotation);
        player.GetComponent<CapsuleCollider>().enabled = false;
        // MovePosition sends the player's rigidbody to the world origin when entering the sky
        // view.
        _rigidbody.MovePosition(Vector3.zero);

        
        StartCoroutine(waitForAnimation(NormalView, true));
    }

    IEnumerator waitForAnimation(GameObject button, bool inSky)
    {
        // The one-second wait outlasts changeView's half-second camera move.
        yield return new WaitForSeconds(1);

        button.GetComponent<Button>().enabled = true;
        button.GetComponent<Image>().enabled = true;

        if (inSky)
        {
            changeCenterOfTabPosition();
        }


    }
    
    public void changeCenterOfTabPosition()
    {
        // Moves the marker to the point hit from the camera's screen centre, then calls moveScene.
        centerOfTab.changePosition();
        scene.GetComponent<sceneRelocation>().moveScene();
    }

    /// <summary>
    /// Each component named here must be on its object, or GetComponent returns null and the call
    /// throws.
    /// </summary>
    public void changeBooleans(bool inSky)
    {
		 scene.GetComponent<twoFingerRotate>().inSky = inSky;
       
        myCamera.GetComponent<twoFingerTilt>().changeTilt(inSky);
        UI.inSky = inSky;
        player.GetComponent<oneFingerMovement>().inSky = inSky;
        player.GetComponent<pinchZoom>().inSky = inSky;
        GetComponent<jumpToManager>().inSky = inSky;
    }

}

/*
 * Carries the player to a chosen location. jumpTo fades the screen, switches between sky and
 * ground views, and updates animation, audio and info for the index. It then records the start and
 * end poses, and FixedUpdate drives moveToLocation until the interpolation finishes. startMoving
 * links the two steps; when dropping from sky to ground, camDone holds it back until waitForCam
 * has waited 0.5 seconds. jumpLocations and jumpToSky share the same location index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jumpToManager : MonoBehaviour {

    public GameObject[] jumpLocations;
    public bool[] jumpToSky;
    public toggleImages audioButton;
    public audioController myAudio;
    public infoManager myInfo;

    private Transform target;
    public bool inSky = true;
    private Vector3 velocity = Vector3.zero;
    private bool camDone = true;
    private bool startMoving;
    float lerpTime = 1;
    private animationController myAnimations;
    private Quaternion camStartAngle;
    private Quaternion playerAngleStart;
    private Quaternion endAngleForPlayer;
    private Quaternion endAngleForCam;

    fadeManager camfade;

    public GameObject scene;
    public ScrollRect infoScroll;

    private Transform playerTransform;
    private Transform camTranform;
    private CapsuleCollider playerCollider;
    float currentLerpTime;
    private Vector3 startPos;
    private Vector3 endPos;

    // Use this for initialization
    void Start () {
        // Start needs a scene object named UI with a fadeManager, plus a playerManager and an
        // animationController on this object. The camera is taken as the player's first child.
        camfade = GameObject.Find("UI").GetComponent<fadeManager>();
        myAnimations = GetComponent<animationController>();
        playerTransform = GetComponent<playerManager>().player.transform;
        camTranform = playerTransform.GetChild(0);
        playerCollider = playerTransform.gameObject.GetComponent<CapsuleCollider>();
    }

    void FixedUpdate() {
        if (startMoving) {
            moveToLocation();
        }
    }

    public void jumpTo(int jumpLocIndex) {

        camfade.FadeInFadeOut(0.5f);

        scene.transform.localRotation = Quaternion.Euler(Vector3.zero);
        myAnimations.hideAnimation();

        infoScroll.verticalNormalizedPosition = 1;

        //if changing from inSky to !in sky
        if (inSky && !jumpToSky[jumpLocIndex]) {
            Debug.Log("going to ground");
            inSky = false;
            GetComponent<playerManager>().changeToNormalView(false);
            camDone = false;
            StartCoroutine(waitForCam());
        }
        else if (!inSky && jumpToSky[jumpLocIndex]) {
            Debug.Log("going to sky");
            GetComponent<playerManager>().changeToBirdEyeView(false);
            inSky = true;
        }
        else if (inSky && jumpToSky[jumpLocIndex]) {
            camTranform.localPosition = new Vector3(0, 14, -14);
        }

        myAnimations.changeCurrentAnimation(jumpLocIndex);
        if (audioButton.userWantsAudio()) {
            myAnimations.playAnimation();
            myAudio.jumpToAudio(jumpLocIndex);
        }
        else {
            myAudio.changeAudio(jumpLocIndex);
        }
        myInfo.updateLocationIndex(jumpLocIndex);

        // The collider stays off for the whole move. moveToLocation turns it back on only if the
        // destination is on the ground.
        playerCollider.enabled = false;

        target = jumpLocations[jumpLocIndex].transform;

        camStartAngle = camTranform.localRotation;
        playerAngleStart = playerTransform.localRotation;

        // The player's yaw ends 90 degrees past the target's y. The camera's end pitch comes from
        // the target's z (negated), and its end roll from the target's x.
        endAngleForPlayer = Quaternion.Euler(0, target.localRotation.eulerAngles.y + 90, 0);
        endAngleForCam = Quaternion.Euler(-target.localRotation.eulerAngles.z, 0, target.localRotation.eulerAngles.x);

        scene.transform.localRotation = Quaternion.Euler(Vector3.zero);

        playerTransform.localRotation = Quaternion.Euler(0, 90 , 0);
        currentLerpTime = 0;

        startPos = playerTransform.position;
        endPos = target.position;

        if (camDone) {
            startMoving = true;
        }
    }

    void moveToLocation()
    {
        // perc is elapsed time over lerpTime, clamped at 1. With lerpTime 1, after 0.25 seconds
        // the player is a quarter of the way from startPos to endPos.
        currentLerpTime += Time.deltaTime;
        if (currentLerpTime > lerpTime) {
            currentLerpTime = lerpTime;
            Debug.Log("in sky?" + inSky);
            if (!inSky) {
                playerCollider.enabled = true;
            }
            startMoving = false;
        }

        float perc = currentLerpTime / lerpTime;

        camTranform.localRotation = Quaternion.Lerp(camStartAngle, endAngleForCam, perc);
        playerTransform.localRotation = Quaternion.Lerp(playerAngleStart, endAngleForPlayer, perc);

        playerTransform.position = Vector3.Lerp(startPos, endPos, perc);
    }

    IEnumerator waitForCam() {
        yield return new WaitForSeconds(0.5f);

        camDone = true;
        startMoving = true;
    }
}

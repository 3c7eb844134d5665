using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class turnOnVFX : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Each call starts its own coroutine, so repeated calls each trigger Play after their own
    /// delay.
    /// </summary>
    public void turnOn(float timeToDelayVFX) {
        StartCoroutine(waitToStart(timeToDelayVFX));
    }

    IEnumerator waitToStart(float timeToDelayVFX) {
        yield return new WaitForSeconds(timeToDelayVFX);
        // Needs a ParticleSystem on this same object.
        gameObject.GetComponent<ParticleSystem>().Play();
    }
}

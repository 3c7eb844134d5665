/*
 * Plays clips from an array on this object's AudioSource, behind an on/off flag. jumpToAudio and
 * changeAudio swap the clip, play calls do nothing while audio is off, and turning audio off
 * pauses the clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class audioController : MonoBehaviour

{
    public AudioClip[] clips;
    public int currentAudio = 13;
    bool audioOn = true;

    void Start()
    {
        GetComponent<AudioSource>().clip = clips[currentAudio];
    }

    // Update is called once per frame
    void Update()
    {
	   
    }

    /// <summary>
    /// Unlike changeAudio, this leaves currentAudio unchanged.
    /// </summary>
    public void jumpToAudio(int i)
    {
	   GetComponent<AudioSource>().clip = clips[i];

	  
    	
		 if (audioOn){
			GetComponent<AudioSource>().Play();
   		 }
	   
    }
    
    public void changeAudio(int i)
    {
    	currentAudio = i;
    	GetComponent<AudioSource>().clip = clips[i];

    }
    
    public void playCurrentAudio()
    {
    	
		 if (audioOn){
			GetComponent<AudioSource>().Play();
   		 }
    }
    
    public void pauseAudio()
    {
    	GetComponent<AudioSource>().Pause();
    }
    
    public void toggleAudio()
{
    Debug.Log("Audio is " + audioOn);
    // Turning audio back on does not resume playback; the next play call does.
    audioOn = !audioOn;
    if (!audioOn)
    { 
        pauseAudio();
    }
    else
    {

    }
}
}

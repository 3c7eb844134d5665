using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadScene : MonoBehaviour
{
    public int sceneIndex = 1;
    public GameObject loadingScreenObject;
    public Slider slider;
    AsyncOperation asyncLoad;


    // Start is called before the first frame update
    void Start()
    {
    	// Loading starts as soon as this object starts.
    	loadAsyncScene();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void loadAsyncScene()
    {
        StartCoroutine(LoadYourAsyncScene());
    }

    IEnumerator LoadYourAsyncScene()
    {

        loadingScreenObject.SetActive(true);
        // The Application loads the Scene in the background as the current Scene runs.
        // This is particularly good for creating loading screens.

        asyncLoad = SceneManager.LoadSceneAsync(sceneIndex);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
	    	// Unity's load progress stops at 0.9 until activation, so dividing by 0.9 maps it onto
	    	// 0..1; for example, 0.45 shows as 0.5.
	    	float progress = Mathf.Clamp01(asyncLoad.progress / 0.9f);
	        slider.value = progress;
            yield return null;
        }
    }
}

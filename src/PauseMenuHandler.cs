/*
 * Toggles pause. OnClick swaps to the other button, stops game time and removes the camera
 * object's AudioListener. OnClickResume swaps back, restores time scale 1 and adds a listener
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
public class PauseMenuHandler : MonoBehaviour {
    public Button OtherButton;
    public GameObject ListenerOncCamera;
	
	// Update is called once per frame
	void Update () {
		
	}


    public void OnClick() {
        OtherButton.gameObject.SetActive(true);
        gameObject.SetActive(false);
        Time.timeScale = 0;
        // Without a listener, Unity plays no audio while paused.
        Destroy(ListenerOncCamera.GetComponent<AudioListener>());
    }
    public void OnClickResume()
    {
        gameObject.SetActive(false);
        OtherButton.gameObject.SetActive(true);
        Time.timeScale = 1;
        ListenerOncCamera.AddComponent<AudioListener>();
    }
}

using UnityEngine;
using UnityEngine.SceneManagement; 

/// <summary>
/// Empty component. Adding it to a scene does nothing.
/// </summary>
public class sceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
   
}

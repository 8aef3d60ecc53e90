using UnityEngine;

public class ShareButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes only this component, not its GameObject, on platforms other than Android and the
        // Windows editor.
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WindowsEditor) {
            Destroy(this);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

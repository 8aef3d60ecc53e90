using UnityEngine;

/// <summary>
/// Empty component with no runtime behaviour.
/// </summary>
public class gameController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

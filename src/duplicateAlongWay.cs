using UnityEngine;

/// <summary>
/// Component with empty Start and Update, so it has no effect at runtime beyond being attached.
/// </summary>
public class duplicateAlongWay : MonoBehaviour
{
    
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

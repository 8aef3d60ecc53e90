using UnityEngine;

/// <summary>
/// Moves at a constant world-space velocity of speedDirection units per second.
/// </summary>
public class moveForward : MonoBehaviour
{
    public Vector3 speedDirection;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.position += Time.deltaTime * speedDirection;
	}
}

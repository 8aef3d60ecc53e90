/*
 * After timeUntilActivation runs out, slides the object toward x 0 and y 0.5 at 3 units per second
 * on each axis, leaving z alone. Example: x 6 reaches 0 two seconds after activation.
 */
using UnityEngine;

public class goIntoLane : MonoBehaviour
{

    public float timeUntilActivation = 1.6f;
	
	// Update is called once per frame
	void Update () {
	    timeUntilActivation-=Time.deltaTime;
	    if (timeUntilActivation <= 0) {
            transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, 0f, 3 * Time.deltaTime), Mathf.MoveTowards(transform.position.y, 0.5f, 3 * Time.deltaTime), transform.position.z);

	    }
	}
}

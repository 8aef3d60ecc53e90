using UnityEngine;

public class rotateThis : MonoBehaviour {


    // Update is called once per frame
    void FixedUpdate() {
        // Turns 600 degrees per second, opposite to rotateMe's direction.
        transform.Rotate(Vector3.up, -(Time.fixedDeltaTime * 600));
    }
}

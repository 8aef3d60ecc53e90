using UnityEngine;

public class rotateMe : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void FixedUpdate() {
        // Time.deltaTime returns the fixed step inside FixedUpdate, so this turns 800 degrees per
        // second.
        transform.Rotate(Vector3.up * Time.deltaTime * 800);
    }
}

/*
 * Makes this object trail a target like a chase camera, easing toward a point above and behind it
 * each frame, then turning to face it either smoothly or at once.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {

    public Transform target;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    void Update() {


        // TransformPoint uses the target's local space, so "behind" follows its facing: with
        // height 3 and distance 3, the goal is 3 up and 3 back.
        Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
        // Each frame closes a fraction of the gap, about 8% at 60 fps with damping 5, so the
        // motion slows near the goal.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

        if (smoothRotation) {
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position,target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);


        } else transform.LookAt(target, target.up);
    }

}

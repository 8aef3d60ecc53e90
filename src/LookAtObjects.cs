/*
 * Smoothly moves this object to the far side of frameTarget from lookAtTarget, raised by height,
 * and turns it toward frameTarget.
 */
using UnityEngine;

public class LookAtObjects : MonoBehaviour
{
    public Transform lookAtTarget;
    public Transform frameTarget;
    private Vector3 direction;
    private Vector3 wantedPosition;
    public float distance = 10f;
    public float height = 5f;
    public float damping = 2f;

    void FixedUpdate()
    {
        // If either target is missing or destroyed, the frame is skipped.
        if (!lookAtTarget || !frameTarget) return;

       
        // Example: with lookAtTarget at (0,0,0), frameTarget at (0,0,10), distance 10 and height
        // 5, wantedPosition is (0,5,20).
        direction = (frameTarget.position  - lookAtTarget.position);
        wantedPosition = frameTarget.position +
                         direction.normalized*distance;
        wantedPosition.y += height;
        transform.position = Vector3.Lerp(transform.position, wantedPosition,
            damping*Time.deltaTime);


        Quaternion newRotation = Quaternion.LookRotation(frameTarget.transform.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 10 * Time.deltaTime);
    }
}

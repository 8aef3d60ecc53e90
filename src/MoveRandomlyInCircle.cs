/*
 * Wanders endlessly between random points near basestartpoint. Each leg interpolates linearly from
 * start to destination. On arrival, the end point becomes the next start and a new point is drawn.
 */
using UnityEngine;

public class MoveRandomlyInCircle : MonoBehaviour
{
    public float radius = 40;
    public float speed = 5;
    public Vector3 basestartpoint;
    private Vector3 destination;
    private Vector3 start;
    private float progress;

    void Start()
    {
        start = transform.localPosition;
        progress = 0;
        PickNewRandomDestination();
    }

    void Update()
    {

        bool arrived = false;

        //progress the linear interpolation
        progress += speed * Time.deltaTime;
        // Progress grows by speed per second whatever the leg's length, so with speed 5 every leg
        // takes 0.2 s. Clamping to 1 lands the object exactly on destination.
        if (progress >= 1)
        {
            progress = 1;
            arrived = true;
        }

        transform.localPosition = destination * progress + start * (1 - progress);
        if (arrived)
        {
            // This is reassigned only after the final position is written, so the next leg starts
            // where the object stopped.
            start = destination;
            PickNewRandomDestination();
            progress = 0;
        }
        transform.LookAt(destination);
    }

    private void PickNewRandomDestination()
    {
        // x and z lie within radius of basestartpoint's x and z.
        destination = Random.insideUnitSphere * radius + basestartpoint;
        // keep destination at a fixed height
        destination = new Vector3(destination.x, 0.5f, destination.z);
    }
}

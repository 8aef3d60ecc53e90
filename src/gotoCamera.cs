/*
 * Pulls the object onto the camera tagged MainCamera, in both position and rotation, with
 * smoothing that speeds up over time.
 */
using UnityEngine;

public class gotoCamera : MonoBehaviour
{
    public GameObject cam;
    public float smoothTimePosition = 3.0f;
    public float smoothTimeRotation = 3.0f;
    void Awake()
    {
        cam = GameObject.FindWithTag("MainCamera");
    }
 
    void Update()
    {

        // Within 0.1 units, the object snaps onto the camera.
        if (Vector3.Distance(cam.transform.position, transform.position) <= 0.1f)
        {
            transform.position = cam.transform.position;
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, cam.transform.position, smoothTimePosition * Time.deltaTime);
            // The factor grows by 10 per second: from 3 it is 13 after one second. Once factor ×
            // deltaTime reaches 1, the lerp lands on the camera.
            smoothTimePosition += Time.deltaTime * 10F;
        }

        // The turn rate is smoothTimeRotation × 20 degrees per second: 60 at the start and 260
        // after one second.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, cam.transform.rotation, smoothTimeRotation * 20.0f * Time.deltaTime);
        smoothTimeRotation += Time.deltaTime * 10F;
    }
}

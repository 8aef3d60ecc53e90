/*
 * Fits the camera's viewport to a 9:16 portrait aspect, adding bars on the two sides that don't
 * fit, once in Start.
 */
using UnityEngine;

public class CameraResoulution : MonoBehaviour {

    private void Start ()
    {
        float targetAspect = 9.0f / 16.0f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        // Worked values: 1080x1920 gives 0.5625/0.5625 = 1, so the else branch keeps the full
        // view. 1080x2400 gives 0.8, so the height becomes 0.8 with y = 0.1, leaving bars at top
        // and bottom. 1440x1920 gives 1.333, so the width becomes 0.75 with x = 0.125.
        float scaleheight = windowaspect / targetAspect;
        Camera camera = GetComponent<Camera>();

        if (scaleheight < 1.0f) {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0.0f;
            rect.y = (1.0f - scaleheight)/2.0f;
            camera.rect = rect;
            }else{
            float scalewidth = 1.0f/scaleheight;
            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth)/2.0f;
            rect.y = 0.0f;
            camera.rect = rect;
        }
    }
}

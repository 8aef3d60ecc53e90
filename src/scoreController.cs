/*
 * Tracks the run's best forward distance in static fields and keeps a stored high score. Update
 * raises score only when the player's z offset from StartPos grows. SaveScore stores the rounded
 * score when it beats the saved one.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreController : MonoBehaviour {
    public static float score = 0;
    public Vector3 StartPos;
    public static float curDistance;

    // Use this for initialization
    void Start () {

    }

    public static void SaveScore() {
        // The stored value is 0 when no high score exists; for example, a score of 12.6 rounds to
        // 13 and is saved.
        if (Mathf.Round(score) > PlayerPrefs.GetInt("HighScore")) {
            PlayerPrefs.SetInt("HighScore", Mathf.RoundToInt(score));
        }
    }

    // Update is called once per frame
    void Update () {
        if (respawnController.Player != null) {
            curDistance = respawnController.Player.transform.position.z - StartPos.z;
            if (curDistance > score) {
                score = curDistance;
            }
        }

    }
}

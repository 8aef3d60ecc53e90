using UnityEngine;

public class deathButton : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    /// <summary>
    /// Sets the same flags GameOver sets when a retry was already used, and stops the retry timer.
    /// </summary>
    public void onClick (  )
    {
            respawnController.gameOver = true;
            respawnController.skipped = false;
            RetryButton.RetryTimerOn = false;
    }
}

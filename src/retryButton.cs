/*
 * Runs the countdown for the post-death retry offer and handles its button. While the static
 * RetryTimerOn flag is set, Update drains the bar over SaveMeDefaultTime seconds. When the bar
 * empties, it calls Skip, which hands control to respawnController's death sequence. onClick stops
 * the timer and revives the player through ResetAfterAd, after a video ad unless the "noads"
 * preference is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryButton : MonoBehaviour {
    public static bool RetryTimerOn = false;
    public Adcontroller Ads;
    private InterfaceManager_Ingame I;
    private float SaveMeTime;
    private float SaveMeDefaultTime = 4;
    public Image Bar;
    private bool ClickedLastTime;
    // Use this for initialization
    void Start () {
        I = GameObject.FindWithTag("IngameUiManager").GetComponent<InterfaceManager_Ingame>();
    }
    
    // Update is called once per frame
    void Update () {
        if (!RetryTimerOn) {
            // The elapsed time is zeroed whenever the timer is off, so each offer gets the full
            // duration.
            SaveMeTime = 0;
            return;
        }

        // onClick turns the bar green; the next active frame turns it back to red.
        if (ClickedLastTime) {
            Bar.color = new Color32(233,0,0,255);
            ClickedLastTime = false;
        }

        if (SaveMeTime < SaveMeDefaultTime ) {
            SaveMeTime += Time.deltaTime;
            // With the default 4 seconds, one second in gives a fill of 0.75; the fill reaches 0
            // once elapsed time reaches 4.
            Bar.fillAmount = 1 - (SaveMeTime / SaveMeDefaultTime);
            if (Bar.fillAmount <= 0) {
                Skip();
            }
        }
	}

    public void Skip() {
        respawnController.gameOver = true;
        // Clearing skipped lets Die show the end card after its wait.
        respawnController.skipped = false;
        RetryTimerOn = false;
        SaveMeTime = 0;
    }

    public void onClick() {
        RetryTimerOn = false;
        SaveMeTime = 0;
        Bar.fillAmount = 1;
        // GetInt returns 0 for a missing key, so without the preference the ad path is taken.
        if (PlayerPrefs.GetInt("noads") == 0) {
            Ads.PlayUnityVideoAd(delegate (bool result) {

                // Only a successful result continues; otherwise nothing happens and the timer
                // stays off. Unless "firstads" is 1, the "noads" menu is shown instead of reviving
                // the player.
                if (result) {
                    if (PlayerPrefs.GetInt("firstads") == 1) {
                        GameObject.FindWithTag("GameController").GetComponent<respawnController>().ResetAfterAd();
                        I.ShowMenubyName("Main");
                    }
                    else {
                        I.ShowMenubyName("noads");
                    }
                }
            });
        }
        else {
            GameObject.FindWithTag("GameController").GetComponent<respawnController>().ResetAfterAd();
            I.ShowMenubyName("Main");
        }
        // This runs right after the ad is requested, before its callback fires.
        Bar.color = new Color32(13, 223, 75, 255);
        ClickedLastTime = true;
    }
}

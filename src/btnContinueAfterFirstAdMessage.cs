/*
 * Button that records the first ad notice as seen ("firstads" = 1), resets the respawn controller
 * after the ad, and returns to the Main menu.
 */
using UnityEngine;

public class btnContinueAfterFirstAdMessage : MonoBehaviour {

    private InterfaceManager_Ingame I;

    // Use this for initialization
    void Start () {
        // Looked up in Start, so onClick relies on Start having run first.
        I = GameObject.FindWithTag( "IngameUiManager" ).GetComponent<InterfaceManager_Ingame>();

    }

    // Update is called once per frame
    void Update () {
    }

    public void onClick()
    {
        PlayerPrefs.SetInt("firstads", 1);
        GameObject.FindWithTag( "GameController" ).GetComponent<respawnController>().ResetAfterAd();
        I.ShowMenubyName("Main");
    }
}

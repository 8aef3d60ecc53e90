/*
 * Waits on the title screen for a left click outside any UI element, then hides the start prompt
 * and switches both interface managers to their in-game menus. The static flag makes this
 * one-shot, and every instance shares it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStarter : MonoBehaviour
{


    public static bool _enabled = true;
    private Interface MainMenu;
    public InterfaceManager IMGR;
    public InterfaceManager_Ingame IMGR_Ingame;
    public Text StartText;
	void Start () {
        MainMenu = GetComponent<Interface>();
	}
	
	void Update () {
        if (!_enabled)
            return;

        if (!StartText.gameObject.activeSelf) StartText.gameObject.SetActive(true);
        // GetMouseButton is true on every frame the button is held, so clearing _enabled below is
        // what stops a repeat.
        if (Input.GetMouseButton(0) && !UIFunctions.IsPointerOverUIObject()) {
            StartText.gameObject.SetActive(false);
            IMGR.ShowMenubyName("Ingame");
            IMGR_Ingame.ShowMenubyName("Empty");
            _enabled = false;
        }

	}
}

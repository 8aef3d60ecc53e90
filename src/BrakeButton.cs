/*
 * UI button that spends one stored brake, kept in PlayerPrefs under "NumBrakes", to slow the
 * current player. Init, called through Reset, caches the button and enables it only when the
 * stored count is positive.
 */
using UnityEngine;

public class BrakeButton : MonoBehaviour {

    private UnityEngine.UI.Button B;
    private CharacterMovement Move;

    public void onClick()
    {
        // Fetched again on each click instead of relying on the value cached by Init.
        Move = respawnController.Player.GetComponent<CharacterMovement>();
        if( PlayerPrefs.GetInt( "NumBrakes" ) > 0 )
        {
            // While invincible the click does nothing and no brake is used up.
            if( Move.Invincible ) { return; }
            PlayerPrefs.SetInt( "NumBrakes", PlayerPrefs.GetInt( "NumBrakes" ) - 1 );
            // B is assigned only in Init, so Reset must run before the first click; the button
            // then stays disabled until the next Reset.
            B.interactable = false;
            Move.Handbrake();
        }
    }

    private void Init()
    {
        B       = this.GetComponent<UnityEngine.UI.Button>();
        Move    = respawnController.Player.GetComponent<CharacterMovement>();

        if( PlayerPrefs.GetInt( "NumBrakes" ) <= 0 )
        {
            B.interactable = false;
        }else
        {
            B.interactable = true;
        }
    }

    public void Reset()
    {
        Init();
    }
}

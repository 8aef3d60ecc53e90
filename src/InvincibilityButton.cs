/*
 * Spends one saved "NumInvincible" charge per click to start the current player's SetInvincible
 * coroutine for 10 seconds, then disables the button. B is assigned only in Init, so Reset must
 * run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
public class InvincibilityButton : MonoBehaviour
{
	private Button B;
    private CharacterMovement Move;
    public Text Countdown;
    private float InvisTimer = 10f;
    private int TimeBefore = 11;
  
    

   
    // Update is called once per frame
    void Update()
    {
    }

    public void onClick()
    {
        Move = respawnController.Player.GetComponent<CharacterMovement>();

        if (Move.Invincible) return;
        
        if (PlayerPrefs.GetInt("NumInvincible") >0)
        {

            PlayerPrefs.SetInt("NumInvincible", (PlayerPrefs.GetInt("NumInvincible")-1));
            B.interactable = false;
            StartCoroutine(Move.SetInvincible(10f, false));
        }
    }

    void Init()
    {
        TimeBefore = 11;
         InvisTimer = 10f;
        B = GetComponent<Button>();
        Move = respawnController.Player.GetComponent<CharacterMovement>();
        // The button is enabled exactly when at least one charge is saved; a missing key reads as
        // 0.
        if (PlayerPrefs.GetInt("NumInvincible") <= 0)
        {
            B.interactable = false;

        }
        else
        {
            B.interactable = true;

        }


    }

    public void Reset() {
        Init();
    }
}

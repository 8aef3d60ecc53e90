/*
 * Drives a head-start button. A click spends one saved "NumHeadstars" charge and starts the
 * player's MakeHeadstart coroutine. The button disables itself after use or once the score passes
 * 40. Reset enables it again only when charges remain.
 */
using UnityEngine;
using UnityEngine.UI;
public class HeadstartButton : MonoBehaviour
{
    
	private Button B;
    private CharacterMovement Move;
    
    // Use this for initialization
    void Start()
    {
        B = GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!B.interactable)
            return;

        // The head start is only offered early in a run: from score 41 the button stays off until
        // Reset.
        if (scoreController.score > 40)
            B.interactable = false;
    }

    public void onClick()
    {
        Move = respawnController.Player.GetComponent<CharacterMovement>();

        // No charge is spent while the player is invincible.
        if (Move.Invincible) return;
        
        if (PlayerPrefs.GetInt("NumHeadstars") > 0)
        {

            PlayerPrefs.SetInt("NumHeadstars", (PlayerPrefs.GetInt("NumHeadstars")-1));
            B.interactable = false;
            // Passes the gap to 500; for example, at score 30 the argument is 470.
            StartCoroutine(Move.MakeHeadstart(500-scoreController.score));
        }
    }


    public void Reset() {
        Init();
    }


    void Init()
    {
        Move = respawnController.Player.GetComponent<CharacterMovement>();
        if (PlayerPrefs.GetInt("NumHeadstars") <= 0)
        {
            B.interactable = false;

        }
        else
        {
            B.interactable = true;

        }


    }
}

using UnityEngine;

/// <summary>
/// Shows the saved high score, padded to 5 characters, only during AnimationScript's animation.
/// </summary>
public class HighScoreShower : MonoBehaviour
{
    private TextMesh Text;

    void Start ()
    {
        Text = GetComponent<TextMesh>();
    }
	
	void Update ()
    {
        if (AnimationScript.animationRunning)
        {
            Text.text = PlayerPrefs.GetInt("HighScore").ToString().PadLeft(5);
            
        }
	
	}
}

using UnityEngine;

/// <summary>
/// Shows the last saved score, padded to 5 characters, only during AnimationScript's animation.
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
            Text.text = string.Empty + PlayerPrefs.GetInt("Score").ToString().PadLeft(5);
            
        }
	
	}
}

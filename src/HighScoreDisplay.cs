/*
 * Each frame, writes the saved "HighScore" integer into the Text on the same object; it shows 0
 * until one is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreDisplay : MonoBehaviour
{


    private Text T;

	void Start () {
        T = GetComponent<Text>();
	}
	
	void Update () {

        T.text = PlayerPrefs.GetInt("HighScore").ToString();
	}
}

/*
 * Each frame, copies the saved "Ebola" integer into the Text on the same object; it shows 0 until
 * a value is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class EbolaDisplayer : MonoBehaviour
{


    private Text T;

	void Start () {
        T = GetComponent<Text>();
	}
	
	void Update () {

        T.text = PlayerPrefs.GetInt("Ebola").ToString();
	}
}

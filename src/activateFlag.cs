/*
 * Shows this object only when the coin balance is above 500 and the high score above 1000, checked
 * once in Start.
 */
using UnityEngine;

public class activateFlag : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if ( PlayerPrefs.GetInt("Ebola") > 500 && PlayerPrefs.GetInt("HighScore") >  1000 )
            this.gameObject.SetActive( true );
        else
            this.gameObject.SetActive( false );
    }
	
}

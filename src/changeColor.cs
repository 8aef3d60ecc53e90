using UnityEngine;

public class changeColor : MonoBehaviour {

    public Material Gold;

	// Use this for initialization
	void Start () {
        // Both material slots get Gold only above 5000 on both values; this is checked once at
        // Start.
        if( PlayerPrefs.GetInt("Ebola") > 5000 && PlayerPrefs.GetInt("HighScore") > 5000 ) {
            var tmpMaterials = new Material[2];
            tmpMaterials[0] = Gold;
            tmpMaterials[1] = Gold;
            GetComponent<Renderer>().materials = tmpMaterials;
        }
    }

    // Update is called once per frame
    void Update () {
	}
}

using UnityEngine;

public class skipBombs : MonoBehaviour {
    private respawnController R;

    // Use this for initialization
    void Start () {
        R = GameObject.FindGameObjectWithTag("GameController").GetComponent<respawnController>();
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void OnClick() {
        // Set before ShowEndcard so the waiting Die coroutine does not show the endcard again.
        respawnController.skipped = true;
        R.ShowEndcard();
    }
}

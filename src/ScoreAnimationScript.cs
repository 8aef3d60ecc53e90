using UnityEngine;

public class ScoreAnimationScript : MonoBehaviour {
    public Animator Anim;
    public Camera Cam;
    public int amountOfAnimations = 8;
	// Use this for initialization
	void Start () {
        // The score camera stays off until EnableScoreCam runs at the endcard.
        Cam.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EnableScoreCam() {
        // Int Random.Range excludes the upper bound: with 8, the value is 0 to 7.
        int animtoset = Random.Range(0, amountOfAnimations);
        Anim.SetFloat("RandomAnimation", animtoset);
        Cam.enabled = true;
    }

    public void DisableScoreCam() {
        Anim.SetTrigger("FinishAnim");
        Cam.enabled = false;
    }
}

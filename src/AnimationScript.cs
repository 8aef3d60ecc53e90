/*
 * Plays an intro sequence on the first click outside the UI, then hands control to the running
 * game. Start raises the static animationRunning flag and turns off the main camera's
 * AudioListener. After the click, Update fires the character's start trigger and counts down
 * waitUntilInserted. When that reaches zero it plays one voice line and counts down waitUntilShot.
 * When both timers are done, three one-second coroutines retarget the follow camera, respawn the
 * player and start the spawners, and restore the main camera. The whole root object is destroyed
 * two seconds later.
 */
using UnityEngine;
using System.Collections;

public class AnimationScript : MonoBehaviour {


    public Animator AnimJavelin;
    public Animator AnimTequila;

    public Animator HornetAnim;
    public GameObject TequilaAnim;
    public GameObject TequilaFlying;
    public Animator TrumpAnim;
    public ParticleSystem JavelinSmoke;

    public GameObject FollowCam;
    public GameObject InGameCamera;

    /// <summary>
    /// Static, so it can be read without a reference to this component; set true in Start and
    /// cleared again by SwitchCameras.
    /// </summary>
    public static bool animationRunning = false;
    private bool isAnimating;
    private bool gameStarted;

    // Use this for initialization
    void Start () {
        animationRunning = true;
        InGameCamera = GameObject.FindWithTag( "MainCamera" );
        InGameCamera.GetComponent<AudioListener>().enabled = false;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0) && !UIFunctions.IsPointerOverUIObject() )
        {
            // gameStarted is never cleared in this class, so the intro runs only once per instance
            // and later clicks are ignored.
            if ( isAnimating || gameStarted)
                return;

            gameStarted = true;
            isAnimating = true;
            TrumpAnim.SetTrigger( "StartTrigger" );
        }

        if ( isAnimating )
        {
            // waitUntilShot only starts counting after waitUntilInserted reaches zero; with both
            // at the default 1.0 the hand-off comes about two seconds after the click.
            waitUntilInserted -= Time.deltaTime;
            if ( waitUntilInserted <= 0.0f )
            {
                // Without this flag the clip would replay every frame between the two timers
                // expiring.
                if ( !playedAudio ) {
                    playedAudio = true;
                    Audio.PlayOneShot( soundLibrary.DoYouKnowTheWay );
                }

                waitUntilShot -= Time.deltaTime;
                if ( waitUntilShot <= 0.0f )
                {
                    // Clearing isAnimating stops this block from running again, so the coroutines
                    // below are started only once.
                    isAnimating = false;
                    TrumpAnim.gameObject.transform.parent = this.transform.root;

                    // Each coroutine waits one second, so all of them finish before the root is
                    // destroyed at two seconds, which would stop any coroutine still pending on
                    // this object.
                    StartCoroutine(CameraMotionStopper( 1.0f ));
                    StartCoroutine(SpawnThePlayer( 1.0f ));
                    StartCoroutine(SwitchCameras( 1.0f ));
                    //Delete the animation now -.-
                    Destroy(this.transform.root.gameObject, 2.0f);
                }
            }
        }
    }

    IEnumerator CameraMotionStopper( float seconds )
    {
        yield return new WaitForSeconds( seconds );
        // The camera keeps framing the character, and goIntoLane starts to move it until
        // SpawnThePlayer hides it.
        FollowCam.GetComponent<LookAtObjects>().frameTarget = TrumpAnim.gameObject.transform;
        FollowCam.GetComponent<LookAtObjects>().lookAtTarget = LookTarget;
        TrumpAnim.gameObject.GetComponent<goIntoLane>().enabled = true;
    }

        IEnumerator SpawnThePlayer( float seconds) 
        { 
            yield return new WaitForSeconds( seconds );
            FollowCam.GetComponent<LookAtObjects>().enabled = false;
            FollowCam.GetComponent<gotoCamera>().enabled = true;
            TrumpAnim.gameObject.SetActive(false);

            // The player is respawned at the hidden animated model's position, so play continues
            // where the intro ended.
            GameObject.FindWithTag("GameController").GetComponent<respawnController>().Respawn( TrumpAnim.gameObject.transform.position, true );

            GameObject GameController = GameObject.FindWithTag("GameController");

            // Both spawners start at the model's z with x and y zeroed, aligning the track with
            // the respawned player.
            GameController.GetComponent<ObstacleSpawner>().init( new Vector3(0.0f, 0.0f, TrumpAnim.gameObject.transform.position.z), true );
            GameController.GetComponent<SegmentSpawner>().init( new Vector3(0.0f, 0.0f, TrumpAnim.gameObject.transform.position.z), true );

            GameObject.FindWithTag("IngameUiManager").GetComponent<InterfaceManager_Ingame>().ShowMenubyName("Main");
        }

    IEnumerator SwitchCameras( float seconds)
    {
            yield return new WaitForSeconds( seconds );

            FollowCam.SetActive(false);
            // Turns back on the listener that Start turned off, once the follow camera is
            // inactive.
            GameObject.FindWithTag("MainCamera").GetComponent<AudioListener>().enabled = true;
            animationRunning = false;

    }
    public Transform LookTarget;
    private bool playedAudio;
    public AudioSource Audio;

    /// <summary>
    /// Both delays are in seconds and are counted down in place, so they are consumed after one
    /// run.
    /// </summary>
    public float waitUntilInserted = 1.0f;
    public float waitUntilShot = 1.0f;
}

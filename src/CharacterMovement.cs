/*
 * Drives the runner. FixedUpdate moves it forward at speed times the static speedmult. Update
 * reads mouse or first-touch swipes to pick one of three lanes or start a jump, then eases x
 * toward the lane and steps the jump arc. A hit ends the run once unless Invincible is set, then
 * either opens the Retry menu or flags respawnController, depending on whether a retry was already
 * used. Coroutines handle invincibility blinking, short invincibility after GetUP, and a head
 * start. speedmult and SpeedIncrement are static, so Handbrake and MakeHeadstart affect every
 * instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CharacterMovement : MonoBehaviour
{
    private float speed = 10.0f;
    /// <summary>
    /// Shared by all instances; IncrementSpeed raises it toward MaxSpeedmult and Handbrake or
    /// MakeHeadstart override it.
    /// </summary>
    public static float speedmult = 1;
    public float MaxSpeedmult = 1.9f;
    public static float SpeedIncrement = 0.0025f;
    public float laneSwitchSpeed = 2.0f;
    /// <summary>
    /// Lane index -1, 0 or 1, kept in range by NormalizeLane; the target x is currentLane *
    /// LaneDistance.
    /// </summary>
    public int currentLane = 0;
    private bool changingLane = false;
    private Vector3 OriginalPosition;
    /// <summary>
    /// Holds the starting jump velocity so Jump can restore jumpVelocity after landing.
    /// </summary>
    Vector3 _jumpVelocity;
    private Vector3 jumpVelocity = new Vector3(0, 10, 0);
    public float LaneDistance = 1.0f;
    bool jumping = false;

    Animator Anim;

    public bool gameOver;

    private bool running = true;

    public GameObject hitSplatterPre;


    /// <summary>
    /// Counted down in Update as time remaining; Start copies the value set in the inspector into
    /// _jumpCoolDown so the cooldown can be refilled.
    /// </summary>
    public float jumpCoolDown = 0.5f;
    public float rollCoolDown = 0.5f;
    float _jumpCoolDown;
    float _rollCoolDown;

    private AudioSource Audio;
    public AudioClip TrumpRunning;
    private float runningVolume;
    public AudioClip Rolling;

    public AudioClip Jumping;
    public List<AudioClip> TrumpDeath;
    public List<AudioClip> HitSounds;
    public AudioClip changeLane;

    public GameObject Heiligenschein;

    public bool Invincible;
    /// <summary>
    /// GetUP waits on this so blinking doesn't start before Start has filled Renderers.
    /// </summary>
    bool initialised;
    MeshRenderer[] Renderers;
    /// <summary>
    /// The swipe flags are cleared at the top of each DetectSwipe, so each is true only in the
    /// frame a swipe is detected.
    /// </summary>
    private bool tap, swipeLeft, swipeRight, swipeUp;
    private bool isDragging = false;
    private Vector2 startTouch, swipeDelta;


    // Use this for initialization
    void Start()
    {
        initialised = false;
        OriginalPosition = transform.position;
        Anim = GetComponentInChildren<Animator>();
        
        // Every child collider gets ReportCollision.
        AddGameOverScript();

        _jumpVelocity = jumpVelocity;


        Renderers = this.gameObject.GetComponentsInChildren<MeshRenderer>();

        _jumpCoolDown = jumpCoolDown;
        _rollCoolDown = rollCoolDown;

        Audio = GetComponent<AudioSource>();      
        // Remembered so Jump can restore the running volume on landing.
        runningVolume = Audio.volume;
        initialised = true;
    }

    /// <summary>
    /// Hides and shows all mesh renderers every blinkSpeed seconds while Invincible holds. Because
    /// the check follows the show step, the loop always exits with the renderers visible.
    /// </summary>
    IEnumerator InvincibleBlink(float blinkSpeed)
    {

        while( Invincible )
        {
            foreach(MeshRenderer renderer in Renderers)
                renderer.enabled = false;

            yield return new WaitForSeconds(blinkSpeed);

            foreach(MeshRenderer renderer in Renderers)
                renderer.enabled = true;

            yield return new WaitForSeconds(blinkSpeed);
        }
    }
   
    /// <summary>
    /// Invincible stays true for Duration seconds, and the blink coroutine stops on its own once it
    /// is cleared.
    /// </summary>
    public IEnumerator SetInvincible(float Duration, bool AdsReset)
    {
        Invincible = true;
        StartCoroutine( InvincibleBlink(0.1f) );

        yield return new WaitForSeconds(Duration);
        Invincible = false;
    }

    /// <summary>
    /// From 1.0 with the default increment of 0.0025, it takes about 360 calls to reach 1.9. The
    /// check comes before the addition, so the final value can pass the cap by up to one increment.
    /// </summary>
    public void IncrementSpeed()
    {

        if (speedmult < MaxSpeedmult)
        {
            speedmult += SpeedIncrement;
        }
    }

    /// <summary>
    /// Adds a game over script to child objects.
    /// </summary>
    private void AddGameOverScript()
    {
        foreach (var item in GetComponentsInChildren<Collider>())
        {
            item.gameObject.AddComponent<ReportCollision>();
        }
    }
    void Update()
    {
        // After game over, input, lane easing and jumping all stop.
        if (gameOver) return;

        DetectSwipe();

        MoveTowardsLane();
        if (jumping)
            Jump();

        // The cooldowns keep falling below zero; a jump is allowed whenever jumpCoolDown <= 0.
        rollCoolDown -= Time.deltaTime;
        jumpCoolDown -= Time.deltaTime;
    }

    void MoveTowardsLane()
    {
        // x moves at most laneSwitchSpeed * deltaTime per frame; with the defaults 2.0 and
        // LaneDistance 1.0, one lane change takes half a second.
        var desiredPosition = new Vector3(Mathf.MoveTowards(transform.position.x, currentLane * LaneDistance, laneSwitchSpeed * Time.deltaTime), transform.position.y, transform.position.z);
        transform.position = desiredPosition;
    }

    void FixedUpdate()
    {
        // running is cleared by GameOver, which stops forward motion.
        if( running )
            gameObject.transform.Translate( Vector3.forward * speed * CharacterMovement.speedmult * Time.fixedDeltaTime  );

        // Runs every physics step while the rounded score is a multiple of 25. For example, from
        // 24.5 to just under 25.5 the score rounds to 25 and speed rises each step, and score 0 at
        // the start counts too.
        if( Mathf.Round(scoreController.score) % 25 == 0 )
            IncrementSpeed();
    }


    public Vector2 SwipeDelta { get { return swipeDelta; } }
    public bool SwipeLeft { get { return swipeLeft; } }
    public bool SwipeRight { get { return swipeRight; } }
    public bool SwipeUp { get { return swipeUp; } }

    private void Reset()
    {
        // Clears the drag so a new press must start the next swipe.
        startTouch = swipeDelta = Vector2.zero;
        isDragging = false;
    }
    private void DetectSwipe()
    {
        tap = swipeLeft = swipeRight = swipeUp = false;

        // #region Standalone Inputs
        if (Input.GetMouseButtonDown(0))
        {
            // Mouse input is checked first, then the first touch, so a touch press can overwrite
            // startTouch in the same frame.
            tap = true;
            isDragging = true;
            startTouch = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
            Reset();
        }
        // #endregion

        // #region Mobile Inputs
        if (Input.touches.Length > 0)
        {
            // Only the first touch is read; extra fingers are ignored.
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                isDragging = true;
                tap = true;
                startTouch = Input.touches[0].position;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                isDragging = false;
                Reset();
            }
        }
        // #endregion
        // Calculate the distance
        swipeDelta = Vector2.zero;
        // The delta is measured from the press point for as long as the press is held.
        if (isDragging)
        {
            if (Input.touches.Length > 0)
                swipeDelta = Input.touches[0].position - startTouch;
            else if (Input.GetMouseButton(0))
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
        }
        // Swipe if it passes the minimum distance
        if (swipeDelta.magnitude > 125)
        {
            // 125 pixels is the swipe threshold and the larger axis decides the action. A delta of
            // (150, -40) moves right one lane and (30, 200) jumps, while a mostly downward swipe
            // only resets the drag.
            float x = swipeDelta.x;
            float y = swipeDelta.y;
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                // Left or Right
                if (x < 0)
                {
                    swipeLeft = true;
                    ChangeLane(-1);
                }
                else
                {
                    swipeRight = true;
                    ChangeLane(1);
                }
            }
            else
            {
                // Up
                if (y >= 0)
                {
                    swipeUp = true;
                    // No jump while already in the air or before the cooldown has run out.
                    if (!jumping && jumpCoolDown <= 0)
                    {
                        Anim.SetTrigger("JumpTrigger");
                        jumping = true;

                        // Stops the running loop, plays the jump sound, and restarts the source's
                        // current clip after 0.7 seconds.
                        Audio.Stop();
                        Audio.PlayOneShot(Jumping);
                        Audio.PlayDelayed(0.7f);
                        jumpCoolDown = _jumpCoolDown;
                    }
                }
            }
            // Resetting here means one held drag produces one action until the next press.
            Reset();
        }
    }

    void Jump()
    {
        // While the pointer is over a UI element the arc is paused for that frame.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) return;
        // With an initial 10 up and gravity 30, the peak comes after about 0.33 s at roughly 1.67
        // units, and landing after about 0.67 s.
        if ( transform.position.y >= OriginalPosition.y)
        {
            var gravity = new Vector3(0, 30, 0);
            jumpVelocity -= gravity * Time.deltaTime;
            transform.position += jumpVelocity * Time.deltaTime;
        }
        else
        {
            // Snaps to the start height so the small overshoot below it is undone, then refills
            // the velocity for the next jump.
            transform.position = new Vector3(transform.position.x, OriginalPosition.y, transform.position.z);
            jumpVelocity = _jumpVelocity;
            bool wasJumping = jumping;
            jumping = false;
            if (wasJumping)
            {
                // Switches the source back to the running loop at its original volume.
                Audio.clip = TrumpRunning;
                Audio.volume = runningVolume;
                Audio.Play();
            }
        }
    }

    void ChangeLane(int laneDirection)
    {
        // Example: lane 1 plus 1 gives 2, clamped back to 1, which equals the current lane, so
        // nothing changes and no sound plays.
        var desiredLane = currentLane + laneDirection;
        NormalizeLane(ref desiredLane);

        if (currentLane == desiredLane)
        {
            print("Same Lane");
            return;
        }
        currentLane = desiredLane;
        Audio.PlayOneShot(changeLane);

    }

    void NormalizeLane(ref int desiredLane)
    {
        if (desiredLane > 1)
        {
            desiredLane = 1;
        }
        else if (desiredLane < -1)
        {
            desiredLane = -1;
        }
    }

    //This function disables physics
    void setKinematic(bool newValue)
    {
        // Includes a Rigidbody on this object itself, not only on its children.
        Component[] bodies = this.GetComponentsInChildren(typeof(Rigidbody));
        foreach (Component c in bodies)
            (c as Rigidbody).isKinematic = newValue;
    }


    /// <summary>
    /// A collision on this object has no contact data passed on, so no splatter is spawned for it.
    /// </summary>
    public void OnCollisionEnter()
    {
        GameOver(null);
    }
    public void GameOver(Collision Col)
    {
        // While invincible a hit is ignored entirely and gameOver stays false.
        if( Invincible ) return;

        // Only the first hit gets past this point; later calls return at once.
        if( !gameOver )
        {
            gameOver = true;
            Audio.Stop();
            Audio.PlayOneShot( returnRandomAudio( TrumpDeath ) );
        }else
        {
            return;
        }

        if( Col == null )
        {
            print("Meh.");
        }else
        {
        // Splatter is placed at the first contact point and parented to the player so it moves
        // with it.
        Instantiate(hitSplatterPre, Col.contacts[0].point, transform.rotation, transform );
        }

        Audio.PlayOneShot( returnRandomAudio( HitSounds ) );


        running = false;
        Anim.SetTrigger("DeathTrigger");
        GameObject uiManager = GameObject.FindGameObjectWithTag("IngameUiManager");

        // First death: the Retry menu appears after 1 s with a random message and the retry timer
        // starts. If a retry was already used, respawnController is flagged as game over instead.
        if( !respawnController.Retried )
        {
            StartCoroutine( uiManager.GetComponent<InterfaceManager_Ingame>().ShowMenuWithDelayByName("Retry", 1.0f) );
            GameObject.FindGameObjectWithTag( "RetryText" ).GetComponent<UnityEngine.UI.Text>().text = ShowRandomMessage.GetRandomMessage();
            RetryButton.RetryTimerOn = true;
        }else
        {
            respawnController.skipped = false;
            respawnController.gameOver = true;
        }
    }

    /// <summary>
    /// Waits frame by frame until Start has finished, then grants 1.3 s of invincibility.
    /// </summary>
    public IEnumerator GetUP() {
        while( !initialised ) {
            yield return null;
        }

        StartCoroutine( SetInvincible(1.3f, true) );

    }

    /// <summary>
    /// destination is in score units. For example, with a start score of 1000 and destination 500,
    /// the speed is 4x until 1400, 2x until 1480, then 1x until 1500, with invincibility
    /// throughout.
    /// </summary>
    public IEnumerator MakeHeadstart( float destination )
    {
        float startscore = scoreController.score;
        speedmult = 4.0f;

        Invincible = true;
        StartCoroutine( InvincibleBlink( 0.1f ) );

        while( scoreController.score - startscore < destination )
        {
            if( System.Math.Abs( scoreController.score - startscore - destination ) < 100 )
            {
                speedmult = 2.0f;
            }

            if( System.Math.Abs( scoreController.score - startscore - destination ) < 20 )
            {
                speedmult = 1.0f;
            }

            yield return null;
        }

        // The end restores normal speed and resets SpeedIncrement, undoing the larger increment
        // set by Handbrake.
        Invincible = false;
        speedmult = 1.0f;
        SpeedIncrement = 0.0025f;
    }


    public void Handbrake()
    {
        if( Invincible ) return;

        // Drops speed to 0.9 and makes the increment ten times larger, so four increments bring it
        // back to 1.0. In this class only MakeHeadstart sets the increment back to normal.
        speedmult = 0.9f;
        SpeedIncrement = 0.025f;
    }

    public static AudioClip returnRandomAudio( List<AudioClip> AudioList )
    {
        // The integer Random.Range excludes its upper bound, so every index is valid; an empty
        // list throws.
        return AudioList[ Random.Range(0, AudioList.Count ) ];
    }
}

/*
 * Drives the death, retry and reset flow of a run. Update polls the static gameOver flag and
 * starts Die, which clears the flag, saves the high score, spawns chasers and rockets around the
 * player, and waits. It then shows the end card unless the static skipped flag is set. Respawn,
 * FullReset and ResetAfterAd each rebuild the player from PlayerPrefab and reset static state on
 * other scripts. They differ in how much of the level they tear down.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions;

public class respawnController : MonoBehaviour {
    public GameObject PlayerPrefab;
    public GameObject KnuckleRunToPlayerPrefab;
    public GameObject DonkeyRunningPrefab;
    public GameObject StartMenuObject;
    public ScoreAnimationScript ScoreUIScript;
    private ObstacleSpawner OS;
    private SegmentSpawner SS;
    /// <summary>
    /// Static so other scripts, such as scoreController, can read the current player; it is null
    /// after FullReset.
    /// </summary>
    public static GameObject Player;
    private GameObject GameController;
    public InterfaceManager InterfaceMgr;
    public InterfaceManager_Ingame InterfacMgrIngame;
    public static bool Retried;
    /// <summary>
    /// Raised from outside, for example by RetryButton.Skip, to start the death sequence on this
    /// object's next Update.
    /// </summary>
    public static bool gameOver = false;
    /// <summary>
    /// Set by skipBombs.OnClick, which shows the end card itself; RetryButton.Skip clears it again.
    /// </summary>
    public static bool skipped = false;
    public int NumKnucklesToSpawnOnDeath = 1;

    void Awake(){

    }

	// Use this for initialization
	void Start () {
        GameController = GameObject.FindGameObjectWithTag("GameController");
        OS = GameController.GetComponent<ObstacleSpawner>();
        SS = GameController.GetComponent<SegmentSpawner>();

    }
    // Update is called once per frame
    void Update () {

        if (gameOver) {
            // Die clears gameOver in its first step, which runs inside StartCoroutine before it
            // returns, so one raise starts only one coroutine.
            StartCoroutine(Die());
        }
    }

    public IEnumerator Die() {
        gameOver = false;
        MonoBehaviour.print("Player death");
        InterfacMgrIngame.ShowMenubyName("Skip");
        scoreController.SaveScore();

        // spawn knuckleheads
        SpawnKnucklesOnDeath();
        GetComponent<spawnTequila>().SpawnRocketsOnDeath();

        // The wait grows with the rocket count from spawnTequila; for example, 4 rockets give 1.5
        // + 2 = 3.5 seconds.
        yield return new WaitForSeconds(1.5f + spawnTequila.spawnedRockets/2);

        // Read after the wait, so a skip pressed during the delay stops this call.
        if (skipped == false)
        {
            ShowEndcard();
        }
    }

    internal void SpawnKnucklesOnDeath()
    {
        var center = Player.transform.position;

        for (var i = 0; i < NumKnucklesToSpawnOnDeath; i++)
        {
            var position = this.GetRandomPositionOnCircle(center, 20.0f);

            // Turns forward toward the vector pointing at the player, so each spawned chaser faces
            // the player.
            var rotation = Quaternion.FromToRotation(Vector3.forward, (center - position));

            this.SpawnKnuckle(position, rotation);
        }
    }

    internal void SpawnKnuckle(Vector3 position, Quaternion rotation)
    {
        var knuckle = Instantiate(KnuckleRunToPlayerPrefab, position, rotation);
        knuckle.GetComponent<PlayRandomAudio>().StartPlaying();

        var move = knuckle.GetComponent<MoveTowardsPlayer>();
        move.enabled = true;
        // Vector3 is a struct, so this stores the player's position at spawn time and does not
        // follow later movement.
        move.Target = Player.transform.position;
        move.StartPosition = knuckle.transform.position;
        move.Move = true;
    }

    internal Vector3 GetRandomPositionOnCircle(Vector3 center, float radius)
    {
        // Random.value lies in 0..1, giving 0 to 360 degrees. Sine drives x and cosine drives z,
        // so 0° is straight ahead in +z and 90° lands at center.x + radius. Height is fixed at
        // 0.5.
        var angle = UnityEngine.Random.value * 360;
        Vector3 pos;

        pos.x = center.x + radius * Mathf.Sin(angle * Mathf.Deg2Rad);
        pos.y = 0.5f;
        pos.z = center.z + radius * Mathf.Cos(angle * Mathf.Deg2Rad);

        return pos;
    }

    public void ShowEndcard() {
        ScoreUIScript.EnableScoreCam();
        InterfacMgrIngame.ShowMenubyName("endcard");
        InterfacMgrIngame.GetComponentInChildren<DisplayRank>().UpdateText();
    }

    public void RespawnDirectly()
    {
        // Zero spawn with AfterIntro false rebuilds the level through the spawners' reset flags.
        Respawn(Vector3.zero, false);
    }

    public void Respawn(Vector3 SpawnPosition, bool AfterIntro) {
        Destroy(Player);
        GameObject[] Knuckles = GameObject.FindGameObjectsWithTag("RanodmKnuckles");

        // Destroy takes effect at the end of the frame, so each chaser's audio flag is cleared
        // first.
        Knuckles.ToList().ForEach(x => {
            x.GetComponent<MoveTowardsPlayer>().isPlayingAudio = false;
            Destroy(x);
        });

        GameObject[] Coins = GameObject.FindGameObjectsWithTag("Coin");
        Coins.ToList().ForEach(x => {
            Destroy(x);
        });

        // Only SpawnPosition.z is used; x is always 0 and y always 0.5.
        Vector3 spawn = new Vector3(0, .5f, SpawnPosition.z);
        Player = Instantiate(PlayerPrefab, spawn, PlayerPrefab.transform.rotation);
        GameObject.FindWithTag("MainCamera").GetComponent<followPlayer>().Player = Player;
        gameOver = false;
        GameObject.FindGameObjectWithTag("InvButton").GetComponent<InvincibilityButton>().Reset();
        GameObject.FindGameObjectWithTag("HeadStartButton").GetComponent<HeadstartButton>().Reset();
        GameObject.FindGameObjectWithTag("BrakeButton").GetComponent<BrakeButton>().Reset();
        ScoreUIScript.DisableScoreCam();

        // scoreController measures distance from this z, so the new run's score starts from the
        // new spawn.
        GameController.GetComponent<scoreController>().StartPos = SpawnPosition;

        // When AfterIntro is true, the spawners and menus are left as they are.
        if (AfterIntro == false)
        {
            // These flags are read on each spawner's next Update, which then rebuilds from its
            // start position.
            ObstacleSpawner.ResetMe = true;
            SegmentSpawner.ResetMe = true;

            InterfaceMgr.ShowMenubyName("Ingame");
            InterfacMgrIngame.ShowMenubyName("Main");
        }

        Retried = false;
        // The high score is saved before score is zeroed; otherwise the last run's best would be
        // lost.
        scoreController.SaveScore();
        scoreController.curDistance = 0;
        scoreController.score = 0;
        CharacterMovement.speedmult = 1;
        CharacterMovement.SpeedIncrement = 0.0025f;
        spawnTequila.spawnedRockets = 0;
    }

    public void FullReset() {
        GameStarter._enabled = true;

        Destroy(Player);

        GameObject[] Knuckles = GameObject.FindGameObjectsWithTag("RanodmKnuckles");
        Knuckles.ToList().ForEach(x => {
            x.GetComponent<MoveTowardsPlayer>().isPlayingAudio = false;
            Destroy(x);
        });

        // A null Player makes scoreController stop updating distance.
        Player = null;
        InterfaceMgr.ShowMenubyName("MainMenu");
        InterfacMgrIngame.ShowMenubyName("Empty");
        Retried = false;
        scoreController.SaveScore();
        scoreController.curDistance = 0;
        scoreController.score = 0;
        CharacterMovement.speedmult = 1;
        CharacterMovement.SpeedIncrement = 0.0025f;
        spawnTequila.spawnedRockets = 0;
        OS.DeleteAllObstacles();
        // The segment spawner is rebuilt directly here instead of through its ResetMe flag.
        SS.DefaultInit();
        Instantiate(StartMenuObject, Vector3.zero, Quaternion.identity);
    }
    
    public void ResetAfterAd() {
        InterfaceMgr.ShowMenubyName("Ingame");
        // The position is read before Destroy so the new player can be placed relative to it.
        Vector3 pos = Player.transform.position;
        Destroy(Player);
        Player = Instantiate(PlayerPrefab);
        CharacterMovement Movement = Player.GetComponent<CharacterMovement>();
        Movement.Invincible = true;
        StartCoroutine(Movement.GetUP());
        // The new player starts 13 units back along z and slightly above the usual 0.5 height.
        Player.transform.position = new Vector3(pos.x,0.5f + 0.025f, pos.z - 13);
        Camera.main.GetComponent<followPlayer>().Player = Player;

        // The revived run resumes at a 1.25 speed multiplier instead of 1.
        CharacterMovement.speedmult = 1.25f;
        CharacterMovement.SpeedIncrement = 0.0025f;
        // Stays true until Respawn or FullReset clears it.
        Retried = true;

    }

}

/*
 * Drives runs through the GameTest helpers to check movement, track spawning, scoring, power-ups,
 * pause and unlocks. Each class starts from cleared saved data and a freshly loaded scene, and
 * StartRun's tap and 4 s wait leave the player already running. Saved counts set before StartRun,
 * such as NumInvincible or NumBrakes, decide which power-up buttons can be clicked. Timings are
 * checked by waiting fixed seconds or by RunUntil with a limit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void SwipesChangeLaneAndJump()
    {
        StartRun();

        // Starting in the middle lane, one left swipe reaches x = -1 within 0.6 s, and a second
        // one is refused because that lane is the edge.
        Do("swipe left", "wait 0.6");
        Assert.Equal(-1f, Player.transform.position.x);
        Assert.Contains("Same Lane", Output("swipe left"));
        // Two right swipes go from -1 to x = 1, which is lane 1.
        Do("swipe right", "swipe right", "wait 1.1");
        Assert.Equal(1f, Player.transform.position.x);

        // A jump is above 1.5 after 0.3 s and back at the resting height of 0.5 by 0.8 s.
        Do("swipe up", "wait 0.3");
        Assert.True(Player.transform.position.y > 1.5f);
        Do("wait 0.5");
        Assert.Equal(0.5f, Player.transform.position.y);

        Do("swipe down", "wait 0.3");
        // A down swipe on the ground leaves the height at 0.5.
        Assert.Equal(0.5f, Player.transform.position.y);
        Assert.Equal(1, Move.currentLane);
    }

    [Fact]
    public void ASecondJumpWaitsForTheCoolDown()
    {
        StartRun();
        Do("swipe up", "wait 0.75");
        Assert.Equal(0.5f, Player.transform.position.y);

        // The swipe at 0.75 s after the first jump gives no lift, but the one at 1.05 s does, so
        // the cool-down ends between those two times.
        Do("swipe up", "wait 0.1");
        Assert.Equal(0.5f, Player.transform.position.y);

        Do("wait 0.2", "swipe up", "wait 0.1");
        Assert.True(Player.transform.position.y > 0.6f);
    }

    [Fact]
    public void TheCameraFollowsTheRunnerAndIsLetterboxedTo9By16()
    {
        Screen.height = 2400;
        // Screen.height is put back to 1920 even if StartRun throws.
        try { StartRun(); }
        finally { Screen.height = 1920; }

        Do("wait 0.5");

        // The camera keeps 6 units behind the player.
        Assert.Equal(Player.transform.position.z - 6, Scene.MainCamera.transform.position.z, 3);
        var rect = Scene.MainCamera.GetComponent<Camera>().rect;
        // A 9:16 view filling the width takes 0.8 of a 2400 screen height, as 1920 of 2400, which
        // leaves 0.1 above and below.
        Assert.Equal(0.8f, rect.height, 3);
        Assert.Equal(0.1f, rect.y, 3);
        Assert.Equal(1f, rect.width);
    }
}

public class TrackTests : GameTest
{
    [Fact]
    public void TheTrackKeepsSpawningAheadAndTrimsWhatIsBehind()
    {
        // One saved head start lets the HeadStartButton be clicked, and its fast run carries the
        // player past z 400 in 12 s.
        PlayerPrefs.SetInt("NumHeadstars", 1);
        StartRun();
        int props = Named("Tree").Length + Named("Rock").Length;
        var walls = Scene.GameController.GetComponent<GameController>().LevelModules;

        Do("click HeadStartButton", "wait 12");

        var segments = Scene.GameController.GetComponent<SegmentSpawner>().Segment;
        var obstacles = Scene.GameController.GetComponent<ObstacleSpawner>().Obstacles;
        float z = Player.transform.position.z;
        Assert.True(z > 400);
        // The track keeps 25 segments and 25 obstacles, with the last ones more than 380 and 180
        // units ahead of the player.
        Assert.Equal(25, segments.Count);
        Assert.Equal(25, obstacles.Count);
        Assert.True(segments.Last().transform.position.z > z + 19 * 20);
        Assert.True(obstacles.Last().transform.position.z > z + 9 * 20);
        Assert.True(Named("Tree").Length + Named("Rock").Length > props);
        Assert.Equal(10, walls.Count);
        // Ten wall modules stay in the list, and no two neighbours have the same name.
        for (int i = 1; i < walls.Count; i++) Assert.NotEqual(walls[i - 1].name, walls[i].name);
    }

    [Fact]
    public void ObstaclesCarryCoinsOnlyAtTheirEnabledSlots()
    {
        StartRun();

        foreach (var coin in Engine.SceneObjects.Where(g => g.tag == "Coin"))
        {
            // Every coin shares its z with an obstacle.
            var obstacle = Scene.GameController.GetComponent<ObstacleSpawner>().Obstacles.First(o => o.transform.position.z == coin.transform.position.z);
            var offset = coin.transform.position - obstacle.transform.position;
            Assert.Contains(offset.x, new[] { -1f, 0f, 1f });
            // Coins sit in the lanes at -1, 0 and 1, at a height of 1.5; only a Barrier carries
            // one at 2.5, in its middle lane.
            Assert.True(offset.y == 1.5f || (offset.y == 2.5f && offset.x == 0 && obstacle.name.StartsWith("Barrier")));
        }
    }

    [Fact]
    public void RunningThroughACoinCountsItAndRemovesItASecondLater()
    {
        // Invincibility lets the player run through the obstacle in the coin's lane without the
        // run ending.
        PlayerPrefs.SetInt("NumInvincible", 1);
        StartRun();
        Do("click InvButton");
        var coin = Engine.SceneObjects.Where(g => g.tag == "Coin" && g.transform.position.y == 1.5f).OrderBy(g => g.transform.position.z).First();
        int lane = Mathf.RoundToInt(coin.transform.position.x);
        while (Move.currentLane != lane) Do(lane < Move.currentLane ? "swipe left" : "swipe right");
        var audio = Player.GetComponent<AudioSource>();

        // The coin count is saved under Ebola, and it reaches 1 within 8 s.
        Assert.True(RunUntil(() => PlayerPrefs.GetInt("Ebola") == 1, 8));
        Do("wait 0.4");
        Assert.False(coin.GetComponent<coinPickup>().CoinModel.gameObject.activeSelf);
        Assert.Contains(soundLibrary.Pickup, audio.played);
        Assert.Contains(audio.played, c => soundLibrary.EbolaList.Contains(c));
        // After 1.1 s in all the coin object is destroyed; the message gives the positions and the
        // lane if it is not.
        Do("wait 0.7");
        Assert.True(coin == null, coin ? coin.transform.position + " " + Player.transform.position + " " + Move.currentLane : "");
        Assert.Equal("1", Find<UnityEngine.UI.Text>("Coins").text);
    }
}

public class ScoreTests : GameTest
{
    [Fact]
    public void TheScoreIsSavedAsTheHighScoreWhenARunEndsAndShownOnTheMenuAndTheIntro()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Load();
        Assert.Contains("text HighScore: 7", Output("show"));
        // The sign shows the high score padded with four spaces.
        Assert.Equal("    7", Named("HighScoreSign")[0].GetComponent<TextMesh>().text);
        Do("tap", "wait 4");

        RunIntoObstacle();
        Do("wait 1.5", "click NoThanks", "wait 0.1");

        // The high score saved at the end of the run is the rounded score, and the score follows
        // the player's z to two decimals.
        Assert.Equal(Mathf.RoundToInt(scoreController.score), PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(Player.transform.position.z, scoreController.score, 2);
    }

    [Fact]
    public void ALowerScoreLeavesTheHighScore()
    {
        // A saved 100000 is far above what a short run scores, so the end of the run must leave it
        // as it is.
        PlayerPrefs.SetInt("HighScore", 100000);
        StartRun();

        RunIntoObstacle();
        Do("wait 1.5", "click NoThanks", "wait 0.1");

        Assert.Equal(100000, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void TheSpeedRisesOnlyWhileTheRoundedScoreIsAMultipleOf25()
    {
        PlayerPrefs.SetInt("NumInvincible", 1);
        StartRun();
        // The speed has already risen above 1 during StartRun's 4 s.
        Assert.True(CharacterMovement.speedmult > 1);
        Do("click InvButton");

        Assert.True(RunUntil(() => scoreController.score > 26, 3));
        float speed = CharacterMovement.speedmult;
        Do("wait 0.5");
        // Just past a score of 26 the rounded score is not a multiple of 25, so half a second
        // later the speed has not changed.
        Assert.Equal(speed, CharacterMovement.speedmult);

        Assert.True(RunUntil(() => Mathf.Round(scoreController.score) == 50, 3));
        Do("wait 0.05");
        // Once the rounded score is 50, the speed rises within 0.05 s.
        Assert.True(CharacterMovement.speedmult > speed);
    }
}

public class PowerUpTests : GameTest
{
    [Fact]
    public void InvincibilityLastsTenSecondsThroughObstaclesAndBlinks()
    {
        PlayerPrefs.SetInt("NumInvincible", 1);
        StartRun();
        Assert.Contains("button InvButton\n", Output("show"));
        // With no head starts saved, that button is listed as locked.
        Assert.Contains("button HeadStartButton (locked)", Output("show"));

        Do("click InvButton");
        // The click spends the one saved invincibility, locks the button and starts the blinking.
        Assert.Equal(0, PlayerPrefs.GetInt("NumInvincible"));
        Assert.Contains("button InvButton (locked)", Output("show"));
        Assert.Contains(Player.GetComponentsInChildren<MeshRenderer>(), r => !r.enabled);
        float clicked = Time.time;
        RunIntoObstacle(dies: false);

        Assert.Contains("invincible", Output("show"));
        Assert.True(RunUntil(() => !Move.Invincible, 10));
        // Invincibility ends 10 s (within 0.1) after the click, after the player has passed
        // through an obstacle.
        Assert.InRange(Time.time - clicked, 9.9f, 10.1f);
    }

    [Fact]
    public void AHeadStartRunsAtFourTimesSpeedUntilTheScoreHasRisenBy500LessTheScoreAtTheClick()
    {
        PlayerPrefs.SetInt("NumHeadstars", 1);
        StartRun();
        float start = scoreController.score;

        Do("click HeadStartButton", "wait 0.1");
        // A head start sets the multiplier to 4 and makes the player invincible, and a second
        // click is refused while it lasts.
        Assert.Equal(4f, CharacterMovement.speedmult);
        Assert.True(Move.Invincible);
        Assert.Contains("HeadStartButton can't be clicked", Output("click HeadStartButton"));

        Assert.True(RunUntil(() => !Move.Invincible, 30));
        // The head start ends when the score reaches 500 to 501 in all; for a start score of 30
        // that is a rise of 470.
        Assert.InRange(scoreController.score - start, 500 - start, 500 - start + 1);
        Assert.Equal(1f, CharacterMovement.speedmult, 2);
    }

    [Fact]
    public void AnUnusedHeadStartLocksPastAScoreOf40()
    {
        PlayerPrefs.SetInt("NumHeadstars", 1);
        PlayerPrefs.SetInt("NumInvincible", 1);
        StartRun();
        Do("click InvButton");

        // Invincibility keeps the run alive until the score passes 41.
        Assert.True(RunUntil(() => scoreController.score > 41, 5));
        Do("wait 0.05");

        Assert.Contains("button HeadStartButton (locked)", Output("show"));
        // Once the score is past 40, the unused head start is locked and the saved count is not
        // spent.
        Assert.Equal(1, PlayerPrefs.GetInt("NumHeadstars"));
    }

    [Fact]
    public void TheBrakeSlowsToPoint9ButIsIgnoredWhileInvincible()
    {
        PlayerPrefs.SetInt("NumBrakes", 2);
        PlayerPrefs.SetInt("NumInvincible", 1);
        StartRun();

        Do("click InvButton", "click BrakeButton");
        // While the player is invincible, a brake click spends nothing and leaves the speed above
        // 1.
        Assert.Equal(2, PlayerPrefs.GetInt("NumBrakes"));
        Assert.True(CharacterMovement.speedmult > 1);

        Assert.True(RunUntil(() => !Move.Invincible, 11));
        Do("click BrakeButton");
        Assert.Equal(1, PlayerPrefs.GetInt("NumBrakes"));
        // After the invincibility ends, one brake is spent and the multiplier drops to 0.9; a
        // further click is refused, though one brake is still saved.
        Assert.Equal(0.9f, CharacterMovement.speedmult, 2);
        Assert.Contains("BrakeButton can't be clicked", Output("click BrakeButton"));
    }
}

public class PauseTests : GameTest
{
    [Fact]
    public void PauseFreezesTheRunAndSilencesItUntilResume()
    {
        StartRun();

        Do("click Pause");
        float z = Player.transform.position.z;
        Do("wait 1");
        // While paused the player does not move, the camera loses its AudioListener and Resume
        // replaces Pause.
        Assert.Equal(z, Player.transform.position.z);
        Assert.Null(Scene.MainCamera.GetComponent<AudioListener>());
        Assert.Contains("button Resume", Output("show"));
        Assert.DoesNotContain("button Pause", Output("show"));

        Do("click Resume", "wait 1");
        // After resuming, the player covers more than 5 units in 1 s, and the listener and the
        // Pause button come back.
        Assert.True(Player.transform.position.z > z + 5);
        Assert.NotNull(Scene.MainCamera.GetComponent<AudioListener>());
        Assert.Contains("button Pause", Output("show"));
    }
}

public class UnlockTests : GameTest
{
    [Fact]
    public void ThePlayerIsGoldAbove5000CoinsAndHighScore()
    {
        // 6000 coins and a high score of 6000 show the flag and make every player material gold.
        PlayerPrefs.SetInt("Ebola", 6000);
        PlayerPrefs.SetInt("HighScore", 6000);
        StartRun();

        Assert.True(Find<Transform>("Flag").gameObject.activeSelf);
        var materials = Player.GetComponentInChildren<MeshRenderer>().materials;
        Assert.All(materials, m => Assert.Equal("PostFX - Gold", m.name));
    }

    [Fact]
    public void TheFlagAloneShowsAbove500CoinsAndAHighScoreOver1000()
    {
        // 600 coins and a high score of 1500 show the flag but no gold material.
        PlayerPrefs.SetInt("Ebola", 600);
        PlayerPrefs.SetInt("HighScore", 1500);
        StartRun();

        Assert.True(Find<Transform>("Flag").gameObject.activeSelf);
        Assert.DoesNotContain(Player.GetComponentInChildren<MeshRenderer>().materials, m => m.name == "PostFX - Gold");
    }
}

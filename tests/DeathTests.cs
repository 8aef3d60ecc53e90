/*
 * Plays a run into an obstacle through the GameTest helpers, then checks what follows: the retry
 * offer and its draining bar, the ad-backed revive with its one-time continue prompt, the death
 * sequence of knuckles and rockets, and the endcard with its rank. It also checks that the endcard
 * can start a new run or return to the main menu. Page and Knuckles read the host's show output
 * and the tagged knuckles afresh on every use, so each assert sees the state after the commands
 * just given.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class DeathTests : GameTest
{
    /// <summary>
    /// Takes the first line of the show output that names the in-game interface page; the tests
    /// match its ending against the page they expect on view, such as Retry, Skip, noads, Main or
    /// endcard.
    /// </summary>
    static string Page { get { return Output("show").Split('\n').First(l => l.StartsWith("page InterfaceManager_Ingame")); } }
    /// <summary>
    /// The tag is matched exactly as spelled here, so the knuckles must carry that same spelling.
    /// </summary>
    static GameObject[] Knuckles { get { return GameObject.FindGameObjectsWithTag("RanodmKnuckles"); } }

    [Fact]
    public void AnObstacleEndsTheRunAndTheRetryOfferDrainsIntoTheDeathSequence()
    {
        StartRun();
        RunIntoObstacle();
        // The death point is kept so later asserts can show that the player stays put during the
        // offer and can place the splatter and the revive against it.
        float z = Player.transform.position.z;
        Assert.Contains(Player.GetComponent<AudioSource>().played, c => Move.TrumpDeath.Contains(c));
        // The splatter is taken as the player's last child and must sit between the death point
        // and one unit ahead of it.
        var splatter = Player.transform.GetChild(Player.transform.childCount - 1);
        Assert.Equal("HitSplatter(Clone)", splatter.name);
        Assert.InRange(splatter.position.z, z, z + 1);

        // The offer is on view 1.1 s after the death, and the player has not moved from the death
        // point.
        Do("wait 1.1");
        Assert.EndsWith("Retry", Page);
        Assert.NotEmpty(Find<Text>("RetryText").text);
        Assert.Equal(z, Player.transform.position.z);
        Do("wait 1");
        // After 2.1 s in all, the bar has drained to between 0.4 and 0.5; 2 s more end the offer
        // and start the death sequence, 4.1 s after the death.
        Assert.InRange(Find<Image>("Bar").fillAmount, 0.4f, 0.5f);

        Assert.Contains("Player death", Output("wait 2"));
        Assert.EndsWith("Skip", Page);
    }

    [Fact]
    public void DecliningTheOfferStartsTheDeathSequenceOnce()
    {
        StartRun();
        RunIntoObstacle();
        Do("wait 1.5");

        // Declining starts the death sequence at once, and the offer running out afterwards does
        // not start it a second time.
        Assert.Contains("Player death", Output("click NoThanks"));
        Assert.DoesNotContain("Player death", Output("wait 5"));
        Assert.Equal(3, Knuckles.Length);
    }

    [Fact]
    public void TheFirstReviveAsksToContinueAfterTheAdThenStandsBehindTheDeathPoint()
    {
        StartRun();
        RunIntoObstacle();
        var dead = Player;
        float z = dead.transform.position.z;
        // With the stubbed ads, one video is counted and finishes at once, so the page moves
        // straight to the continue prompt.
        Do("wait 1.5", "click RetryButton");
        Assert.Equal(1, Advertisement.shown);
        Assert.EndsWith("noads", Page);

        Do("click Continue");
        float revived = Time.time;
        Assert.Equal(1, PlayerPrefs.GetInt("firstads"));
        // The player that died is gone, and Player now gives the revived one, which is slower,
        // invincible and blinking.
        Assert.True(dead == null);
        Assert.EndsWith("Main", Page);
        Assert.Equal(1.25f, CharacterMovement.speedmult, 2);
        Assert.True(Move.Invincible);
        Assert.Contains(Player.GetComponentsInChildren<MeshRenderer>(), r => !r.enabled);
        // The revived player stands 12.5 to 13 units behind the death point.
        Assert.InRange(Player.transform.position.z, z - 13, z - 12.5f);
        Assert.True(RunUntil(() => !Move.Invincible, 1.4f));
        // The invincibility after a revive lasts 1.2 to 1.35 s from the click.
        Assert.InRange(Time.time - revived, 1.2f, 1.35f);
    }

    [Fact]
    public void ALaterReviveComesStraightAfterTheAdAndASecondDeathEndsTheRun()
    {
        // Saving firstads as 1 stands for a revive already made once, so the video leads straight
        // back to the Main page with no prompt.
        PlayerPrefs.SetInt("firstads", 1);
        StartRun();
        RunIntoObstacle();
        Do("wait 1.5", "click RetryButton");
        Assert.Equal(1, Advertisement.shown);
        Assert.EndsWith("Main", Page);
        // Waits out the revive's invincibility so that the next obstacle can kill.
        Do("wait 1.4");

        RunIntoObstacle();
        Do("wait 0.1");
        // A second death skips the offer and is on the Skip page within 0.1 s.
        Assert.EndsWith("Skip", Page);
    }

    [Fact]
    public void WithNoAdsTheReviveComesWithoutAVideo()
    {
        // With noads saved, the retry revives without counting any video.
        PlayerPrefs.SetInt("noads", 1);
        StartRun();
        RunIntoObstacle();

        Do("wait 1.5", "click RetryButton");

        Assert.Equal(0, Advertisement.shown);
        Assert.EndsWith("Main", Page);
        Assert.False(Move.gameOver);
    }

    [Fact]
    public void TheDeathSequenceSendsKnucklesAndRocketsThenShowsTheEndcardWithTheRank()
    {
        // A high score of 1001 is just over a threshold of 1000, so the endcard shows the rank one
        // step above the one that a score of exactly 1000 gets.
        PlayerPrefs.SetInt("HighScore", 1001);
        StartRun();
        RunIntoObstacle();
        var center = Player.transform.position;
        Do("wait 1.5", "click NoThanks");
        Assert.EndsWith("Skip", Page);
        Assert.Equal(3, Knuckles.Length);
        // Each knuckle starts 20 units (within 1) from the death point, at a height of 0.5.
        Assert.All(Knuckles, k => Assert.Equal(20, Vector3.Distance(new Vector3(center.x, 0.5f, center.z), k.transform.position), 1));
        Assert.Equal(4, spawnTequila.spawnedRockets);
        Assert.Equal(4, Named("Tequila(Clone)").Length);

        Do("wait 1");
        Assert.All(Knuckles, k => Assert.True(k.GetComponent<MoveRandomlyInCircle>().enabled));
        // 2.5 s after the decline the rockets explode: their bottles are hidden, the knuckles have
        // closed to within 7 units, and at least one of them has been pushed.
        Assert.Contains("added explosion force", Output("wait 1.5"));
        Assert.All(Named("Tequila(Clone)"), r => Assert.False(r.GetComponent<flyDownAndExplode>().Bottle.activeSelf));
        Assert.All(Knuckles, k => Assert.InRange(Vector3.Distance(center, k.transform.position), 0, 7));
        Assert.Contains(Knuckles, k => k.GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.EndsWith("Skip", Page);

        // The endcard comes 3.6 s after the decline, with the score camera on.
        Do("wait 1.1");
        Assert.EndsWith("endcard", Page);
        Assert.True(Find<Camera>("ScoreCam").enabled);
        Assert.Equal("seargeant brudda of the way", Find<Text>("Rank").text);
    }

    [Fact]
    public void SkippingTheBombsShowsTheEndcardAtOnceAndOnlyOnce()
    {
        StartRun();
        RunIntoObstacle();
        Do("wait 1.5", "click NoThanks", "click SkipBombs");
        Assert.EndsWith("endcard", Page);
        var anim = Find<Animator>("ScoreAnimation");
        Assert.Equal("brudda", Find<Text>("Rank").text);

        Do("wait 4");
        // Four seconds later the score animator still holds a single float, and the page is still
        // the endcard, so the end of the skipped sequence does not bring the endcard a second
        // time.
        Assert.Single(anim.floats);
        Assert.EndsWith("endcard", Page);
    }

    [Fact]
    public void TheRankIsTheLargestThresholdStrictlyBelowTheHighScore()
    {
        Load();
        var rank = Find<DisplayRank>("Rank");
        // Each pair gives a saved high score and the rank it must give; 1000 gets the corporal
        // rank, so a threshold equal to the score does not count.
        foreach (var (score, name) in new[] { (0, "brudda"), (1000, "corporal brudda"), (4001, "the one and only commanda"), (20000, "if you read this, join discord: Xq7Lm2P") })
        {
            PlayerPrefs.SetInt("HighScore", score);
            rank.UpdateText();
            Assert.Equal(name, rank.Rank);
        }
    }

    [Fact]
    public void TheEndcardsRetryStartsANewRunFromZero()
    {
        PlayerPrefs.SetInt("NumBrakes", 1);
        StartRun();
        Do("click BrakeButton");
        RunIntoObstacle();
        Do("wait 1.5", "click NoThanks", "click SkipBombs");
        // The brake count is saved as 1 again, so the new run must show the brake button unlocked,
        // as checked below.
        PlayerPrefs.SetInt("NumBrakes", 1);

        Do("click PlayAgain");
        Assert.Empty(Knuckles);
        // The new run starts from a score under 0.5 and a speed multiplier of 1 to 1.01.
        Assert.InRange(scoreController.score, 0, 0.5f);
        Assert.InRange(CharacterMovement.speedmult, 1, 1.01f);
        Assert.EndsWith("Main", Page);
        Assert.Contains("button BrakeButton\n", Output("show"));
        Assert.False(Find<Camera>("ScoreCam").enabled);
        Do("wait 0.5");
        Assert.InRange(Player.transform.position.z, 4, 6);
        var obstacles = Scene.GameController.GetComponent<ObstacleSpawner>().Obstacles;
        // The track is laid anew: the first obstacle is at z 60, and the first segment is at z 0.
        Assert.Equal(60, obstacles[0].transform.position.z);
        Assert.Equal(0, Scene.GameController.GetComponent<SegmentSpawner>().Segment[0].transform.position.z);
    }

    [Fact]
    public void TheEndcardsMenuButtonGoesBackToTheMainMenuAndATapStartsAgain()
    {
        StartRun();
        RunIntoObstacle();
        // The endcard is reached by the sequence running its course within 4 s, then Menu leads
        // back to the main menu.
        Do("wait 1.5", "click NoThanks", "wait 4", "click Menu", "wait 0.1");

        Assert.Null(Player);
        Assert.Contains("page Interface: MainMenu", Output("show"));
        // Going to the menu removes the player and every spawned obstacle, and leaves exactly one
        // intro object.
        Assert.DoesNotContain(Scene.GameController.GetComponent<ObstacleSpawner>().Obstacles, o => o != null);
        Assert.Single(Named("Intro(Clone)"));

        Do("tap", "wait 4");
        Assert.True(Player.transform.position.z > 5);
        Assert.EndsWith("Main", Page);
    }
}

/*
 * Checks the hand-off from menu to play: a tap starts the intro sound with the camera's listener
 * off, then a player spawns and the level fills before the listener is enabled again.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void ATapPlaysTheIntroThenHandsOffToARunningPlayer()
    {
        Load();
        var listener = Scene.MainCamera.GetComponent<AudioListener>();
        var intro = Named("Intro(Clone)")[0].GetComponent<AudioSource>();

        Assert.False(Find<Transform>("Flag").gameObject.activeSelf);
        Do("click BuyBrake");
        Assert.Contains("page Interface: MainMenu", Output("show"));

        Do("tap", "wait 1");
        Assert.False(listener.enabled);
        Assert.Contains(soundLibrary.DoYouKnowTheWay, intro.played);
        Assert.True(RunUntil(() => Player != null, 2.5f));
        Assert.Equal(new Vector3(0, 0.5f, 0), Player.transform.position);
        Do("wait 1");

        Assert.True(listener.enabled);
        // Twenty segments plus one are expected once play starts; obstacles need only reach ten.
        Assert.Equal(20 + 1, Scene.GameController.GetComponent<SegmentSpawner>().Segment.Count);
        Assert.True(Scene.GameController.GetComponent<ObstacleSpawner>().Obstacles.Count >= 10);
        Assert.Contains("page InterfaceManager_Ingame: Main", Output("show"));
        float z = Player.transform.position.z;
        // A single frame must move the player forward in z.
        Engine.Frame();
        Assert.True(Player.transform.position.z > z);
    }
}

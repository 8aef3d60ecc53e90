/*
 * Drives the loaded game with scripted input and waits, then checks stored preferences, object
 * state and the text the "show" command reports. Destroyed Unity objects are checked with ==,
 * whose overload treats them as equal to null.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void TheHolyReviveLevelIsBoughtOnTheMenuAndGivesInvincibilityWithAHalo()
    {
        PlayerPrefs.SetInt("Ebola", 100);
        Load();
        Do("click BuyHolyRevive");
        // Buying the level deducts 20 from the seeded 100.
        Assert.Equal(80, PlayerPrefs.GetInt("Ebola"));
        Do("tap", "wait 4");

        Do("click HolyRevive");
        var halo = Move.Heiligenschein;
        Assert.True(halo.activeSelf);
        Assert.True(Move.Invincible);
        // The halo and invincibility last about ten seconds: still on at 9.9, off by 10.1.
        Do("wait 9.9");
        Assert.True(halo.activeSelf);
        Do("wait 0.2");
        Assert.False(halo.activeSelf);
        Assert.False(Move.Invincible);
    }

    [Fact]
    public void SceneryMovesAsItsScriptsSay()
    {
        Load();
        var plane = Find<flyForward>("Plane").transform;
        var cloud = Find<moveForward>("Cloud").transform;
        var windmill = Find<rotateMe>("Windmill").transform;
        var fan = Find<rotateThis>("Fan").transform;
        var chase = Find<SmoothFollow2>("ChaseCam").transform;
        Vector3 planeAt = plane.position, cloudAt = cloud.position;

        Do("wait 0.1");
        Assert.Equal("Igetdestroyed", plane.parent.name);
        // Over 0.1 seconds the plane advances 1.2 in z and the cloud 0.2, checked to one decimal
        // place; the windmill turns 80 degrees and the fan -60 about y.
        Assert.Equal(planeAt.z + 1.2f, plane.position.z, 1);
        Assert.Equal(cloudAt.z + 0.2f, cloud.position.z, 1);
        Assert.InRange(Quaternion.Angle(windmill.rotation, Quaternion.Euler(0, 80, 0)), 0, 0.1f);
        Assert.InRange(Quaternion.Angle(fan.rotation, Quaternion.Euler(0, -60, 0)), 0, 0.1f);

        Do("wait 5");
        // After five seconds the chase camera sits 3 above and 3 behind the cloud in z, within
        // 0.5.
        Assert.InRange(Vector3.Distance(cloud.position + new Vector3(0, 3, -3), chase.position), 0, 0.5f);
    }

    [Fact]
    public void TheJetCrashesExplodesOnceAndIsRemoved()
    {
        Load();
        var jet = Find<hornetDeathScript>("Hornet");
        var audio = jet.GetComponent<AudioSource>();
        Assert.NotNull(jet.GetComponent<Rigidbody>());

        // The jet must come to rest as kinematic within five seconds, below y -19.
        Assert.True(RunUntil(() => jet.GetComponent<Rigidbody>().isKinematic, 5));
        Assert.True(jet.transform.position.y <= -19);
        float y = jet.transform.position.y;
        Do("wait 1");
        Assert.Equal(y, jet.transform.position.y);
        // Assert.Single with a predicate fails if the big explosion clip was played more than
        // once.
        Assert.Single(audio.played, c => c == jet.BigExplosion);
        Do("wait 3");
        Assert.True(jet == null);
    }

    [Fact]
    public void TheWheelSpinsUpToItsCapAndItsMaterialShowsTheMotion()
    {
        Load();

        Do("key UpArrow 2");
        Assert.Contains("wheel spin -100.0 motion 0.25", Output("show"));
        Do("key DownArrow 0.8");
        float spin = Scene.Wheel.GetComponent<Rigidbody>().angularVelocity.x;
        Assert.InRange(spin, -10, -1);
        Do("wait 0.1");
        // The reported motion tracks the braked spin as -spin / 100 to two decimals, so a spin of
        // -5 shows motion 0.05.
        Assert.Contains(string.Format("motion {0:F2}", -spin / 100), Output("show"));

        var e = Assert.Throws<ArgumentException>(() => Scene.Materials.Get("Hidden/Missing"));
        Assert.Equal("Shader not found (Hidden/Missing)", e.Message);
        var material = Scene.Materials.Get("Standard");
        Scene.Dispose();
        // One frame after disposing the scene, the material it handed out compares equal to null.
        Engine.Frame();
        Assert.True(material == null);
    }

    [Fact]
    public void TheShareScriptRemovesItselfOnThisPlatformAndTheButtonStays()
    {
        Load();

        var share = Engine.SceneObjects.First(g => g.name == "Share");

        Assert.Null(share.GetComponent<ShareButtonScript>());
        Assert.NotNull(share.GetComponent<Button>());
    }
}

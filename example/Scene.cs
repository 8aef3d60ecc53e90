// The game's one scene, built in code as the Unity scene would hold it: its objects, prefabs,
// wired public fields and button listeners. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds every object inside Engine.Load and keeps the references Program needs: Wheel and
/// WheelController for the show command, the two interface managers, and the scenery list.
/// Materials owns the materials made during Build and is released by Dispose.
/// </summary>
public class Scene : IDisposable
{
    public MaterialFactory Materials = new MaterialFactory();
    public GameObject GameController, MainCamera, Intro, Wheel;
    public InterfaceManager Menus;
    public InterfaceManager_Ingame IngameMenus;
    public ExampleWheelController WheelController;
    public List<GameObject> Scenery = new List<GameObject>();

    /// <summary>
    /// Build creates these first, so every shader name passed to Materials.Get is already loaded;
    /// Shader.Find gives null for a name that was never made.
    /// </summary>
    static readonly string[] Shaders = { "Standard", "Custom/Gold", "Hidden/MotionVectors" };

    /// <summary>Loads the scene afresh, as the engine does at start, instantiates the intro and runs the first frame.</summary>
    public static Scene Load()
    {
        // The order is: reset the engine, build inside Engine.Load, place one copy of the intro
        // prefab, then run one frame, so start-up methods have run before the first command is
        // read.
        Engine.Reset();
        var scene = new Scene();
        Engine.Load(scene.Build);
        // Intro is a prefab; this places the copy that plays at start, while
        // respawn.StartMenuObject keeps the prefab itself.
        UnityEngine.Object.Instantiate(scene.Intro, Vector3.zero, Quaternion.identity);
        Engine.Frame();
        return scene;
    }

    public void Dispose()
    {
        Materials.Dispose();
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static AudioClip Clip(string name) { return new AudioClip(name); }

    static BoxCollider Box(GameObject g, Vector3 center, Vector3 size, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Every slot starts with the Standard material, and the writes go into the array the renderer
    /// holds, so each slot really is set.
    /// </summary>
    MeshRenderer Mesh(GameObject g, int slots = 1)
    {
        var r = g.AddComponent<MeshRenderer>();
        r.sharedMaterials = new Material[slots];
        for (int i = 0; i < slots; i++) r.sharedMaterials[i] = Materials.Get("Standard");
        return r;
    }

    /// <summary>
    /// The page object stays active and only its Canvas is switched, which
    /// InterfaceManager.ShowMenubyName later does by page name.
    /// </summary>
    static Canvas Page(string name, GameObject manager, bool shown)
    {
        var page = Make(name, manager);
        page.AddComponent<Interface>();
        var canvas = page.AddComponent<Canvas>();
        canvas.enabled = shown;
        return canvas;
    }

    static Text Label(string name, GameObject parent, string text = "", string tag = "Untagged")
    {
        var t = Make(name, parent, tag: tag).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// With null, no listener is added; most buttons get theirs after their handler component is
    /// attached.
    /// </summary>
    static Button ButtonOn(string name, GameObject parent, UnityEngine.Events.UnityAction click, string tag = "Untagged")
    {
        var b = Make(name, parent, tag: tag).AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    void Build()
    {
        // Each new Shader registers itself by name, so no reference needs to be kept.
        foreach (var s in Shaders) new Shader(s);

        // The engine's objects: camera and event system.
        MainCamera = Make("Main Camera", null, 0, 3, -6, "MainCamera");
        MainCamera.AddComponent<Camera>();
        MainCamera.AddComponent<AudioListener>();
        // The follow offset equals the camera's own start position of (0, 3, -6).
        MainCamera.AddComponent<followPlayer>().distance = new Vector3(0, 3, -6);
        MainCamera.AddComponent<CameraResoulution>();
        Make("EventSystem").AddComponent<EventSystem>();

        // The game controller and its prefabs.
        GameController = Make("GameController", tag: "GameController");
        var respawn = GameController.AddComponent<respawnController>();
        GameController.AddComponent<scoreController>();
        var obstacles = GameController.AddComponent<ObstacleSpawner>();
        var segments = GameController.AddComponent<SegmentSpawner>();
        var coins = GameController.AddComponent<CoinController>();
        GameController.AddComponent<StoreController>();
        var sounds = GameController.AddComponent<soundLibrary>();
        GameController.AddComponent<Adcontroller>();
        var env = GameController.AddComponent<envController>();
        // This component receives the inactive wall modules made below.
        var walls = GameController.AddComponent<GameController>();
        var tequila = GameController.AddComponent<spawnTequila>();

        // These instance fields are copied into soundLibrary's static fields in its Awake.
        sounds.DoYouKnowTheWayClip = Clip("DoYouKnowTheWay");
        sounds.PickupClip = Clip("Pickup");
        sounds.EbolaClips = new List<AudioClip> { Clip("Ebola1"), Clip("Ebola2") };

        // Obstacles and segments both count from the controller at the origin, 20 units apart;
        // obstacles also get a StartValue of 10.
        obstacles.StartPos = GameController.transform;
        obstacles.DistanceBetween = 20;
        obstacles.StartValue = 10;
        // The Barrier sits on lane -1, one unit wide, and keeps the top middle coin slot; the Wall
        // spans lanes 0 and 1 and doesn't.
        obstacles.ObstaclesPrefabs = new List<GameObject> { Obstacle("Barrier", -1, 1, true), Obstacle("Wall", 0.5f, 2, false) };
        segments.StartPos = GameController.transform;
        segments.DistanceBetween = 20;
        segments.SegmentPrefabs = new List<GameObject> { Prop("Segment A"), Prop("Segment B") };
        env.ObjectList = new List<GameObject> { Prop("Tree"), Prop("Rock") };
        coins.CoinPrefab = CoinPrefab();
        tequila.RocketPrefab = RocketPrefab();
        respawn.PlayerPrefab = PlayerPrefab();
        respawn.KnuckleRunToPlayerPrefab = KnucklePrefab();
        respawn.NumKnucklesToSpawnOnDeath = 3;
        // Two wall modules, A then B, made as inactive scene objects rather than prefabs.
        for (int i = 0; i < 2; i++)
        {
            var wall = Make(i == 0 ? "Wall Module A" : "Wall Module B", null, 0, 0, 0);
            Mesh(wall);
            wall.SetActive(false);
            walls.WallSegment.Add(wall);
        }

        // BuildUI runs before the intro is made and needs respawn so it can hand over the
        // interface managers and the score animation.
        BuildUI(respawn);
        Intro = IntroPrefab();
        respawn.StartMenuObject = Intro;
        BuildScenery();
    }

    GameObject Obstacle(string name, float x, float width, bool topSlot)
    {
        var o = Make(name);
        Mesh(o);
        // The box is 0.1 narrower than the given width, so the lane test in Program.Show compares
        // against half of width minus 0.1.
        Box(o, new Vector3(x, 0.5f, 0), new Vector3(width - 0.1f, 1, 1));
        var slots = o.AddComponent<coinLocationScript>();
        // Every obstacle offers all three bottom coin slots; only the top middle slot depends on
        // topSlot.
        slots.botLeft = slots.botMid = slots.botRight = true;
        slots.topMid = topSlot;
        return Engine.Prefab(o);
    }

    GameObject Prop(string name)
    {
        var p = Make(name);
        Mesh(p);
        return Engine.Prefab(p);
    }

    GameObject CoinPrefab()
    {
        var coin = Make("Coin", tag: "Coin");
        var pickup = coin.AddComponent<coinPickup>();
        // A trigger box of 0.8 by 1.2 by 0.8 around the coin.
        Box(coin, Vector3.zero, new Vector3(0.8f, 1.2f, 0.8f), true);
        var model = Make("CoinModel", coin);
        Mesh(model);
        // Program.Show treats a coin as not yet picked up while this model is active.
        pickup.CoinModel = model.transform;
        pickup.CoinPickup = Make("PickupParticles", coin).AddComponent<ParticleSystem>();
        pickup.coinLight = Make("CoinLight", coin).AddComponent<Light>();
        return Engine.Prefab(coin);
    }

    GameObject PlayerPrefab()
    {
        // The root stands at y 0.5 and the model below it at -0.5, which puts the model's base at
        // ground level.
        var player = Make("Player", null, 0, 0.5f, 0, "Player");
        var move = player.AddComponent<CharacterMovement>();
        move.jumpCoolDown = 1.0f;
        var audio = player.AddComponent<AudioSource>();
        // The same clip goes to the movement script and to the looping source, so the running
        // sound is the source's default clip.
        move.TrumpRunning = audio.clip = Clip("TrumpRunning");
        audio.loop = true;
        move.Rolling = Clip("Rolling");
        move.Jumping = Clip("Jumping");
        move.changeLane = Clip("ChangeLane");
        move.TrumpDeath = new List<AudioClip> { Clip("Death1"), Clip("Death2") };
        move.HitSounds = new List<AudioClip> { Clip("Hit1"), Clip("Hit2") };
        var splatter = Make("HitSplatter");
        splatter.AddComponent<ParticleSystem>();
        // The splatter is kept as a prefab of its own in hitSplatterPre.
        move.hitSplatterPre = Engine.Prefab(splatter);

        var model = Make("Model", player, 0, -0.5f, 0);
        model.AddComponent<Animator>();
        // Two material slots, both Standard at first; changeColor holds the Gold material, and
        // Program.Show reports gold when any slot's material carries Gold's name.
        Mesh(model, 2);
        model.AddComponent<changeColor>().Gold = Materials.Get("Custom/Gold");
        // The collider is on the model child, not on the player root.
        Box(model, new Vector3(0, 0.5f, 0), new Vector3(0.8f, 1, 0.8f));

        // The halo starts inactive; Program.Show prints "halo" only while it is active.
        move.Heiligenschein = Make("Heiligenschein", player, 0, 1.2f, 0);
        Mesh(move.Heiligenschein);
        move.Heiligenschein.SetActive(false);
        return Engine.Prefab(player);
    }

    GameObject KnucklePrefab()
    {
        // Both movement scripts start disabled, and the body has no gravity and a trigger box.
        var knuckle = Make("Knuckle", tag: "RanodmKnuckles");
        knuckle.AddComponent<PlayRandomAudio>().Clips = new List<AudioClip> { Clip("Click1"), Clip("Click2") };
        knuckle.AddComponent<AudioSource>();
        knuckle.AddComponent<MoveTowardsPlayer>().enabled = false;
        var wander = knuckle.AddComponent<MoveRandomlyInCircle>();
        wander.radius = 5;
        wander.enabled = false;
        knuckle.AddComponent<Rigidbody>().useGravity = false;
        Box(knuckle, new Vector3(0, 0.5f, 0), new Vector3(0.6f, 1, 0.6f), true);
        Mesh(knuckle);
        return Engine.Prefab(knuckle);
    }

    GameObject RocketPrefab()
    {
        var rocket = Make("Tequila");
        var fly = rocket.AddComponent<flyDownAndExplode>();
        rocket.AddComponent<AudioSource>();
        rocket.AddComponent<Rigidbody>();
        Box(rocket, Vector3.zero, new Vector3(0.3f, 1, 0.3f));
        fly.FallingDown = Clip("FallingDown");
        fly.Explosion = Clip("Explosion");
        fly.Bottle = Make("Bottle", rocket);
        Mesh(fly.Bottle);
        Make("ExplosionParticles", rocket).AddComponent<ParticleSystem>();
        return Engine.Prefab(rocket);
    }

    /// <summary>
    /// One object whose AnimationScript holds the intro's animators, camera, targets and effects;
    /// goIntoLane and gotoCamera start disabled.
    /// </summary>
    GameObject IntroPrefab()
    {
        var intro = Make("Intro");
        var anim = intro.AddComponent<AnimationScript>();
        anim.Audio = intro.AddComponent<AudioSource>();

        var trump = Make("TrumpAnim", intro, 2, 0, 0);
        anim.TrumpAnim = trump.AddComponent<Animator>();
        trump.AddComponent<goIntoLane>().enabled = false;
        Mesh(trump);

        anim.FollowCam = Make("FollowCam", intro, 5, 4, -8);
        anim.FollowCam.AddComponent<Camera>();
        anim.FollowCam.AddComponent<LookAtObjects>();
        anim.FollowCam.AddComponent<gotoCamera>().enabled = false;
        // The camera's look target, 20 units ahead at height 1.
        anim.LookTarget = Make("LookTarget", intro, 0, 1, 20).transform;

        anim.AnimJavelin = Make("Javelin", intro, -3, 0, 10).AddComponent<Animator>();
        anim.JavelinSmoke = Make("JavelinSmoke", intro, -3, 0, 10).AddComponent<ParticleSystem>();
        anim.TequilaAnim = Make("TequilaAnim", intro, 3, 0, 10);
        anim.AnimTequila = anim.TequilaAnim.AddComponent<Animator>();
        anim.TequilaFlying = Make("TequilaFlying", intro, 3, 5, 10);

        var hornet = Make("Hornet", intro, -10, 10, 30);
        anim.HornetAnim = hornet.AddComponent<Animator>();
        hornet.AddComponent<AudioSource>();
        var crash = hornet.AddComponent<hornetDeathScript>();
        crash.JetDeath = Clip("JetDeath");
        crash.BigExplosion = Clip("BigExplosion");
        // The fire starts inactive under the hornet.
        crash.FireParticle = Make("Fire", hornet);
        crash.FireParticle.AddComponent<ParticleSystem>();
        crash.FireParticle.SetActive(false);
        Mesh(hornet);

        // This TextMesh is what Program.Show lists as textmesh while the intro copy is active.
        var sign = Make("HighScoreSign", intro, 0, 3, 8);
        sign.AddComponent<TextMesh>();
        sign.AddComponent<HighScoreShower>();
        return Engine.Prefab(intro);
    }

    void BuildUI(respawnController respawn)
    {
        var ui = Make("Interface");
        // The top-level manager, which switches between the MainMenu and Ingame pages.
        Menus = ui.AddComponent<InterfaceManager>();
        respawn.InterfaceMgr = Menus;

        // The main menu: start prompt, high score, coins, store and the unlock flag.
        var mainMenu = Page("MainMenu", ui, true).gameObject;
        var starter = mainMenu.AddComponent<GameStarter>();
        starter.StartText = Label("StartText", mainMenu, "Tap to start");
        starter.IMGR = Menus;
        Label("HighScore", mainMenu).gameObject.AddComponent<HighScoreDisplay>();
        Label("Coins", mainMenu).gameObject.AddComponent<EbolaDisplayer>();
        var store = Make("Store", mainMenu);
        var buy = store.AddComponent<Buy>();
        // Each lambda captures buy and passes its own item letter to Purchase.
        ButtonOn("BuyInvincible", store, () => buy.Purchase("i"));
        ButtonOn("BuyBrake", store, () => buy.Purchase("b"));
        ButtonOn("BuyHeadstart", store, () => buy.Purchase("h"));
        // Its listener is added once the holy revive ability exists further down.
        var buyHoly = ButtonOn("BuyHolyRevive", store, null);
        var flag = Make("Flag", mainMenu);
        flag.AddComponent<activateFlag>();
        Mesh(flag);

        // The in-game pages, under their own manager.
        var ingame = Page("Ingame", ui, false).gameObject;
        // Tagged IngameUiManager, so it can be found by tag.
        var ingameUi = Make("InterfaceManager_Ingame", ingame, tag: "IngameUiManager");
        IngameMenus = ingameUi.AddComponent<InterfaceManager_Ingame>();
        starter.IMGR_Ingame = IngameMenus;
        respawn.InterfacMgrIngame = IngameMenus;

        var main = Page("Main", ingameUi, false).gameObject;
        // Pause and Resume each point at the other and at the main camera; Resume starts inactive,
        // so at first only Pause can be clicked.
        var pause = ButtonOn("Pause", main, null);
        var resume = ButtonOn("Resume", main, null);
        var pauseHandler = pause.gameObject.AddComponent<PauseMenuHandler>();
        var resumeHandler = resume.gameObject.AddComponent<PauseMenuHandler>();
        pauseHandler.OtherButton = resume;
        pauseHandler.ListenerOncCamera = MainCamera;
        resumeHandler.OtherButton = pause;
        resumeHandler.ListenerOncCamera = MainCamera;
        pause.onClick.AddListener(pauseHandler.OnClick);
        resume.onClick.AddListener(resumeHandler.OnClickResume);
        resume.gameObject.SetActive(false);
        // Each ability handler is attached as a component and then added as its Button's listener;
        // the tag lets the button be found by tag.
        var inv = ButtonOn("InvButton", main, null, "InvButton").gameObject.AddComponent<InvincibilityButton>();
        inv.GetComponent<Button>().onClick.AddListener(inv.onClick);
        var head = ButtonOn("HeadStartButton", main, null, "HeadStartButton").gameObject.AddComponent<HeadstartButton>();
        head.GetComponent<Button>().onClick.AddListener(head.onClick);
        var brake = ButtonOn("BrakeButton", main, null, "BrakeButton").gameObject.AddComponent<BrakeButton>();
        brake.GetComponent<Button>().onClick.AddListener(brake.onClick);
        var holy = ButtonOn("HolyRevive", main, null).gameObject.AddComponent<holyReviveAbility>();
        holy.GetComponent<Button>().onClick.AddListener(holy.activateAbility);
        // The store's holy revive button on the main menu calls buyLevel on the ability on the
        // in-game page, which exists only from here on.
        buyHoly.onClick.AddListener(holy.buyLevel);

        // Empty is the only in-game page shown at start.
        Page("Empty", ingameUi, true);

        var retryPage = Page("Retry", ingameUi, false).gameObject;
        var retry = ButtonOn("RetryButton", retryPage, null).gameObject.AddComponent<RetryButton>();
        retry.GetComponent<Button>().onClick.AddListener(retry.onClick);
        retry.Ads = GameController.GetComponent<Adcontroller>();
        // Program.Show prints this image's fillAmount.
        retry.Bar = Make("Bar", retry.gameObject).AddComponent<Image>();
        Label("RetryText", retryPage, "", "RetryText");
        var decline = ButtonOn("NoThanks", retryPage, null).gameObject.AddComponent<deathButton>();
        decline.GetComponent<Button>().onClick.AddListener(decline.onClick);

        var skipPage = Page("Skip", ingameUi, false).gameObject;
        var skip = ButtonOn("SkipBombs", skipPage, null).gameObject.AddComponent<skipBombs>();
        skip.GetComponent<Button>().onClick.AddListener(skip.OnClick);

        var endcard = Page("endcard", ingameUi, false).gameObject;
        var scoreAnim = Make("ScoreAnimation", endcard).AddComponent<ScoreAnimationScript>();
        scoreAnim.Anim = scoreAnim.gameObject.AddComponent<Animator>();
        scoreAnim.Cam = Make("ScoreCam", endcard).AddComponent<Camera>();
        respawn.ScoreUIScript = scoreAnim;
        Label("Rank", endcard).gameObject.AddComponent<DisplayRank>();
        // PlayAgain and Menu call respawnController methods directly.
        ButtonOn("PlayAgain", endcard, respawn.RespawnDirectly);
        ButtonOn("Menu", endcard, respawn.FullReset);
        // Share gets a ShareButtonScript but no listener on its Button.
        ButtonOn("Share", endcard, null).gameObject.AddComponent<ShareButtonScript>();

        var noads = Page("noads", ingameUi, false).gameObject;
        var cont = ButtonOn("Continue", noads, null).gameObject.AddComponent<btnContinueAfterFirstAdMessage>();
        cont.GetComponent<Button>().onClick.AddListener(cont.onClick);
    }

    /// <summary>
    /// Background movers, all kept in Scenery.
    /// </summary>
    void BuildScenery()
    {
        var plane = Make("Plane", null, -30, 15, 0);
        plane.AddComponent<flyForward>();
        var cloud = Make("Cloud", null, -20, 12, 0);
        cloud.AddComponent<moveForward>().speedDirection = new Vector3(0, 0, 2);
        var windmill = Make("Windmill", null, -15, 0, 30);
        windmill.AddComponent<rotateMe>();
        var fan = Make("Fan", null, -15, 0, 60);
        fan.AddComponent<rotateThis>();
        var chase = Make("ChaseCam", null, -20, 20, -20);
        // The chase camera follows the cloud.
        chase.AddComponent<SmoothFollow2>().target = cloud.transform;
        Scenery.AddRange(new[] { plane, cloud, windmill, fan, chase });

        Wheel = Make("Wheel", null, 10, 1, 0);
        var body = Wheel.AddComponent<Rigidbody>();
        body.useGravity = false;
        // The wheel gets its renderer directly rather than through Mesh, so its single material
        // uses the MotionVectors shader; Program.Show reads _MotionAmount from it.
        var wheelRenderer = Wheel.AddComponent<MeshRenderer>();
        wheelRenderer.sharedMaterial = Materials.Get("Hidden/MotionVectors");
        WheelController = Wheel.AddComponent<ExampleWheelController>();
        WheelController.acceleration = 100;
        WheelController.motionVectorRenderer = wheelRenderer;
    }
}

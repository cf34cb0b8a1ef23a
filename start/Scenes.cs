// The game's two scenes, built in code as the editor would have saved them: the objects, names,
// tags, layers and inspector values that the scripts look up or are given.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The ground layer; the player's mask 1 &lt;&lt; 8 is 256.
    /// </summary>
    private const int Ground = 8;

    public static void Register()
    {
        Engine.Register(0, "mainmenu", MainMenu);
        Engine.Register(1, "game", Game);
    }

    /// <summary>
    /// The parent is set after the position, so the object keeps the given world position and then
    /// follows its parent.
    /// </summary>
    private static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    private static GameObject Box(GameObject o, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    /// <summary>
    /// Each sound gets its own object named after the sound, which is the name AudioSource.Play
    /// prints.
    /// </summary>
    private static AudioSource Audio(string name) => Make(name).AddComponent<AudioSource>();

    private static Text Label(string name, GameObject parent = null) => Make(name, parent: parent).AddComponent<Text>();

    /// <summary>
    /// An inactive object with a box, which destructionplatfrm hides once it falls behind.
    /// </summary>
    private static GameObject Prefab(string name, float width, float height, bool trigger = false)
    {
        // Inactive, so the prefab itself is never live: it gets no Awake, Start or Update and
        // takes no part in physics.
        GameObject o = Box(Make(name, active: false), width, height, trigger);
        o.AddComponent<destructionplatfrm>();
        return o;
    }

    private static plloing Pool(GameObject prefab, int amount)
    {
        plloing pool = Make(prefab.name + "Pool").AddComponent<plloing>();
        pool.poolobject = prefab;
        pool.pooledamount = amount;
        return pool;
    }

    private static void MainMenu()
    {
        mainmenu menu = Make("MainMenu").AddComponent<mainmenu>();
        menu.level1 = "game";
        menu.mainMenuHolder = Make("MainMenuHolder");
        // The settings, ads and no-ads holders start hidden; only MainMenuHolder is live at first.
        menu.settingMenuHolder = Make("SettingsHolder", active: false);
        menu.adsMenuHolder = Make("AdsHolder", active: false);
        menu.NoadsMenu = Make("NoAdsPopup", active: false);
        menu.button = Audio("ButtonSound");
        menu.close = Audio("CloseSound");
        menu.sound = true;
        menu.music = true;
        // Each scene has its own AdManager, whose Start shows the banner unless ad removal was
        // bought.
        menu.adManager = Make("AdManager").AddComponent<AdManager>();
        menu.Music = Make("Music");
        menu.Sound = Make("Sound");
        menu.SoundChk = Make("SoundToggle", parent: menu.settingMenuHolder).AddComponent<Toggle>();
        menu.Musichk = Make("MusicToggle", parent: menu.settingMenuHolder).AddComponent<Toggle>();
    }

    private static void Game()
    {
        // The player is a 1 by 2 box at y 1, and StartPlatform's top is at y 0.5. The overlap sets
        // the player's centre at 0 + (1 + 2) / 2 = 1.5 on the first physics step.
        GameObject player = Box(Make("Player", -3, 1), 1, 2);
        player.tag = "Player";
        // Falls at 9.81 * 2 = 19.62 per s², which is about 0.33 per frame at timeScale 1.
        player.AddComponent<Rigidbody2D>().gravityScale = 2;
        plyrr runner = player.AddComponent<plyrr>();
        runner.speed = 4;
        runner.jump = 8;
        runner.maygrounded = 1 << Ground;
        runner.anim = player.AddComponent<Animator>();
        // At the player's bottom edge at the start, and a child, so it moves with the player.
        runner.groundcheck = Make("GroundCheck", -3, 0, player).transform;
        runner.groundcheckradius = 0.1f;
        runner.speedmultiplier = 1.1f;
        runner.speedincreasemilstone = 100;
        runner.jumsound = Audio("JumpSound");
        runner.deadsounsd = Audio("DeadSound");
        runner.palyer = runner;
        runner.Music = Make("Music");
        runner.Sound = Make("Sound");
        Box(Make("StartPlatform", 0, 0), 10, 1).layer = Ground;

        GameObject view = Make("Main Camera");
        view.AddComponent<camera>();
        // GenerationPoint and KillBox are children of the camera, so they keep their offsets as it
        // moves: 20 ahead, and 7 below.
        GameObject generation = Make("GenerationPoint", 20, 0, view);
        Make("destructionpoint", -15, 0, view);
        // Solid rather than a trigger, so a falling player lands on it and both sides get
        // OnCollisionEnter2D.
        Box(Make("KillBox", 0, -7, view), 200, 1).tag = "killbox";

        GameObject platform = Prefab("Platform4", 4, 1);
        GameObject wide = Prefab("Platform6", 6, 1);
        // Clones copy the layer, so pooled platforms also match the player's ground mask.
        platform.layer = wide.layer = Ground;
        pth path = Make("PlatformGenerator", 5, 0).AddComponent<pth>();
        runner.platformgenertor = path.transform;
        path.platform = platform;
        path.genartionpoint = generation.transform;
        path.distancemin = 1.5f;
        path.theobjectpools = new[] { Pool(platform, 5), Pool(wide, 5) };
        path.maxheightpoint = Make("MaxHeightPoint", 0, 2).transform;
        path.maxheightchange = 2;
        path.numcoinsthrresold = 50;
        path.spikethrresold = 5;
        path.poweruphieght = 2;
        path.poweruptheresold = 10;

        // A trigger, so the player passes through it and gets OnTriggerEnter2D instead of landing
        // on it.
        GameObject coin = Prefab("Coin", 0.5f, 0.5f, true);
        coin.AddComponent<coinscr>().scoretogive = 1;
        coingenertor coins = Make("CoinGenerator").AddComponent<coingenertor>();
        coins.coinpool = Pool(coin, 10);
        coins.distncebtweencoin = 1;
        // Solid, so touching it sends OnCollisionEnter2D carrying the "Spike" tag.
        GameObject spike = Prefab("Spikes_1", 1, 0.5f);
        spike.tag = "Spike";
        path.spikepool = Pool(spike, 3);
        GameObject powerup = Prefab("PowerUp", 1, 1, true);
        powerup.AddComponent<SpriteRenderer>();
        powerups kind = powerup.AddComponent<powerups>();
        kind.poweruplength = 30;
        // Two blank sprites stand in for the power-up art.
        kind.powerupsprirte = new[] { new Sprite(), new Sprite() };
        path.poweuppool = Pool(powerup, 2);

        GameObject far = Prefab("LongPlatform", 6, 1);
        far.layer = Ground;
        pathlong longpath = Make("LongPathGenerator", 0, -4).AddComponent<pathlong>();
        longpath.platform = far;
        longpath.genartionpoint = generation.transform;
        // The long path uses NewPool, not plloing, so it is wired through its own fields.
        longpath.theobjectpools1 = Make("LongPlatformPool").AddComponent<NewPool>();
        longpath.theobjectpools1.poolobject = far;
        longpath.theobjectpools1.pooledamount = 3;

        // Three layers, each scrolling faster than the last.
        Scroll("M1", 0.1f);
        Scroll("M2", 0.2f);
        Scroll("M3", 0.3f);
        scoreee score = Make("ScoreManager").AddComponent<scoreee>();
        score.scor = Label("DiamondText");
        score.coins = Label("CoinText");
        score.thetrack = Scroll("Background", 0.05f);
        Make("PowerUpManager").AddComponent<mangerpower>();

        // After scoreee, whose Start finds the panel's texts before dethrest's Start hides it.
        dethrest manager = Make("GameManager").AddComponent<dethrest>();
        runner.gamemanger = manager;
        manager.platformgenertor = path.transform;
        manager.palyer = runner;
        manager.adManager = Make("AdManager").AddComponent<AdManager>();
        manager.gameoverholder = Make("GameOverPanel");
        Label("CoinScore", manager.gameoverholder);
        Label("DiaScore", manager.gameoverholder);
        manager.gameoverholder.AddComponent<daeth>().mainmenu = "mainmenu";
        GameUI ui = Make("GameUI").AddComponent<GameUI>();
        ui.pauseMenuHolder = Make("PausePanel", active: false);
        ui.pausesound = Audio("PauseSound");

        // These objects are given to no field, so they can only be reached by name, tag or type;
        // keep the spellings as they are.
        Label("CD");
        Make("RedBar").AddComponent<Image>();
        Audio("Pickup_Coin");
        // A trigger at x 30, tagged "Live", carrying the Life script.
        GameObject life = Box(Make("Live", 30, 1), 1, 1, true);
        life.tag = "Live";
        life.AddComponent<Life>();
        Box(Make("JumpColild", 60, 3), 2, 2, true);
    }

    private static Track Scroll(string name, float speed)
    {
        GameObject o = Make(name);
        // The Renderer is added before Track, on the same object.
        o.AddComponent<Renderer>();
        Track track = o.AddComponent<Track>();
        track.speed = speed;
        return track;
    }
}

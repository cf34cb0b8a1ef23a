// Each job of the game, driven through the start's scenes and commands as a player drives it. The
// engine stand-in is static, so every test lives in this one class and they run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Collects everything the program prints, because the constructor points the console here.
    /// Count searches this text, and a test clears its buffer when it needs a fresh tally.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    // A fresh program: empty settings, nobody signed in, time running, no game over.
    public GameTests()
    {
        // A new temporary file per test means saved values such as Score, Sound or noAds start
        // unset. A test that needs several fresh saves sets this again.
        PlayerPrefs.file = Path.GetTempFileName();
        Social.localUser = new LocalUser();
        Time.timeScale = 1;
        // Health, high distance and the Global flags are static, so they outlive any scene.
        // Without this reset, a game over or ad state left by the previous test would carry into
        // the next one.
        plyrr.health = 1;
        plyrr.highdistance = 0;
        Global.isGameOver = Global.isInterstitialLoaded = Global.isInterstitialReqSent = false;
        Global.gameOverCount = 0;
        // The console is shared by the whole process, so the tally in output belongs to one test
        // only while tests run one after another.
        System.Console.SetOut(output);
        // Registers the scenes that Engine.Open loads by index: opening 0 gives a scene with
        // mainmenu, and opening 1 gives one with plyrr.
        Scenes.Register();
    }

    /// <summary>
    /// Commands go to Program.Run in the given order, so each one acts on the state the previous
    /// left, e.g. "tap" starts the run that "wait 60" then advances.
    /// </summary>
    private static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Finds T in whatever scene is loaded now. After Engine.Open, tests call it again, because
    /// references from before point into the old scene.
    /// </summary>
    private static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    private static GameObject Named(string name) => GameObject.Find(name);

    /// <summary>
    /// Chains GameObject.Find and GetComponent, so the named object must exist and carry a Text.
    /// </summary>
    private static string Shown(string name) => Named(name).GetComponent<Text>().text;

    /// <summary>
    /// Instantiated copies are named with "(Clone)" appended, so "Platform" matches
    /// "Platform(Clone)" but not "LongPlatform(Clone)".
    /// </summary>
    private static List<GameObject> Clones(string prefab) => Engine.Live().Where(o => o.name.StartsWith(prefab) && o.name.EndsWith("(Clone)")).ToList();

    /// <summary>
    /// Regex.Escape makes the dots, colons and question marks in the line match literally; the
    /// result is the number of times that exact text was printed so far.
    /// </summary>
    private int Count(string line) => Regex.Matches(output.ToString(), Regex.Escape(line)).Count;

    [Fact]
    public void MenusShowTheirPanelAndCloseBackToTheMainMenu()
    {
        Engine.Open(0);
        mainmenu menu = Find<mainmenu>();
        Run("click mainmenu.Settingmeun");
        Assert.True(menu.settingMenuHolder.activeSelf);
        Assert.False(menu.mainMenuHolder.activeSelf);
        Run("click mainmenu.CLOSE", "click mainmenu.adsmeun", "click mainmenu.NoadsPopup");
        Assert.False(menu.settingMenuHolder.activeSelf || menu.mainMenuHolder.activeSelf);
        Assert.True(menu.adsMenuHolder.activeSelf && menu.NoadsMenu.activeSelf);
        // Count covers the whole test's output, so an open line printed by any earlier click would
        // also break the expected single one.
        Run("click mainmenu.CLOSE", "click mainmenu.Rate");
        Assert.True(menu.mainMenuHolder.activeSelf);
        Assert.False(menu.adsMenuHolder.activeSelf || menu.NoadsMenu.activeSelf);
        Assert.Equal(1, Count("open https://play.google.com/store/apps/details?id=com.example.runnergame"));
    }

    [Fact]
    public void SoundAndMusicSettingsAreSavedAndShownInBothScenes()
    {
        Engine.Open(0);
        mainmenu menu = Find<mainmenu>();
        // Toggles are read only after a wait, so whatever the menu does in its first frames has
        // already run.
        Run("wait 1");
        // Nothing saved yet: the toggles keep their defaults.
        Assert.True(menu.SoundChk.isOn && menu.Sound.activeSelf);
        // Each click flips its setting: from the default on state, these save SoundoFF and
        // MusicoFF, and the later soundofff click after the reload saves SoundoN.
        Run("click mainmenu.soundofff", "click mainmenu.musicofff");
        Assert.Equal("SoundoFF", PlayerPrefs.GetString("Sound"));
        Assert.Equal("MusicoFF", PlayerPrefs.GetString("Music"));
        Engine.Open(0);
        menu = Find<mainmenu>();
        Run("wait 1");
        Assert.False(menu.SoundChk.isOn || menu.Musichk.isOn || menu.Sound.activeSelf || menu.Music.activeSelf);
        Run("click mainmenu.soundofff");
        Assert.Equal("SoundoN", PlayerPrefs.GetString("Sound"));
        // The game scene reads the same saved strings (sound on, music off), yet its Music object
        // is expected shown and Sound hidden, so in the game these objects show when their setting
        // is off.
        Engine.Open(1);
        Run("wait 1");
        Assert.False(Find<plyrr>().Sound.activeSelf);
        Assert.True(Find<plyrr>().Music.activeSelf);
    }

    [Fact]
    public void AdRemovalIsBoughtWithCoinsOrDiamondsAndStopsTheAds()
    {
        // Runs one purchase per currency, each with its own save file. First it tries with one
        // short of the price, which must buy nothing, then with price + 10, which must leave 10,
        // e.g. 25010 − 25000 = 10 coins.
        foreach ((string balance, int price, string buy) in new[] { ("Score", 25000, "NoadCoins"), ("Diamond", 5000, "NoadDaimonds") })
        {
            PlayerPrefs.file = Path.GetTempFileName();
            foreach (int have in new[] { price - 1, price + 10 })
            {
                // Setting the balance again after the failed attempt means the later success is
                // judged from price + 10 alone.
                PlayerPrefs.SetInt(balance, have);
                // The game loads the balances that the menu sells from.
                Engine.Open(1);
                Run("wait 1");
                Engine.Open(0);
                Run("wait 1", "click mainmenu." + buy);
            }
            Assert.Equal("Purchased", PlayerPrefs.GetString("noAds"));
            Assert.Equal(10, PlayerPrefs.GetInt(balance));
            // Only one banner-hidden line may appear across both attempts, so the click that was
            // one short must not print it.
            Assert.Equal(1, Count("ad: banner hidden"));
            // Clearing the buffer restarts every Count, so the ad checks below see only the game
            // played after the purchase.
            output.GetStringBuilder().Clear();
            Engine.Open(1);
            Run("wait 10");
            // Zero health ends the run, and the wait lets the game-over panel appear. With ads
            // removed, neither ad kind may print at any point up to then.
            plyrr.health = 0;
            Run("wait 30");
            Assert.True(Find<dethrest>().gameoverholder.activeSelf);
            Assert.Equal(0, Count("ad: banner shown") + Count("ad: interstitial shown"));
            Run("click daeth.quittomainmenu");
        }
    }

    [Fact]
    public void PlayLoadsTheGameAndTheFirstTapStartsTheRun()
    {
        PlayerPrefs.SetInt("Score", 7);
        PlayerPrefs.SetInt("Diamond", 3);
        Engine.Open(0);
        // Before the first tap, the runner, the M1 track and the score's track must all be
        // disabled, with the runner parked at x = −3.
        Run("click mainmenu.palyg", "wait 5");
        plyrr runner = Find<plyrr>();
        Track track = Named("M1").GetComponent<Track>();
        Assert.False(runner.enabled || track.enabled || Find<scoreee>().thetrack.enabled);
        Assert.Equal(-3, runner.transform.position.x);
        // After the tap, the wait of 60 is expected to give a distance of 60 to 62, shown as "<n>
        // m"; CoinText and DiamondText show the saved 7 and 3.
        Run("tap", "wait 60");
        Assert.True(runner.enabled && track.enabled && Find<scoreee>().thetrack.enabled);
        Assert.True(runner.transform.position.x > 0);
        Assert.InRange(plyrr.Distance, 60, 62);
        Assert.Equal(plyrr.Distance + " m", Shown("CD"));
        // RedBar starts full at fillAmount 1, so a value below 1 shows that health fell during the
        // run.
        Assert.True(Named("RedBar").GetComponent<Image>().fillAmount < 1);
        Assert.Equal("7", Shown("CoinText"));
        Assert.Equal("3", Shown("DiamondText"));
        // A negative x texture offset shows that the track has scrolled its material during the
        // run.
        Assert.True(track.GetComponent<Renderer>().material.mainTextureOffset.x < 0);
    }

    [Fact]
    public void ThePlayerJumpsOnceMoreInTheAirAndSpeedsUpAtMilestones()
    {
        Engine.Open(1);
        plyrr runner = Find<plyrr>();
        // A milestone of 1 makes the speed-up come quickly. The last check expects the milestone
        // to grow with speed as speed / 4 to three decimals, e.g. speed 5 with milestone 1.25.
        runner.speedincreasemilstone = 1;
        Rigidbody2D body = runner.GetComponent<Rigidbody2D>();
        // The first tap starts the run, and the wait lets the runner land, so the next tap jumps
        // from the ground.
        Run("tap", "wait 5");
        Assert.True(runner.grounded);
        Run("tap");
        Assert.True(body.velocity.y > 7);
        // A single press jumps once, so the jump in the air is still there.
        Run("wait 10", "space");
        Assert.True(body.velocity.y > 7.5f);
        // A third press while still in the air must not jump: vertical velocity falls below 7, so
        // only one jump in the air is allowed.
        Run("wait 5", "space");
        Assert.True(body.velocity.y < 7);
        Assert.True(plyrr.Distance > 0 && plyrr.health < 1);
        Run("wait 40");
        Assert.True(runner.speed > 4);
        Assert.Equal(runner.speed / 4, runner.speedincreasemilstone, 3);
    }

    [Fact]
    public void TheLevelIsPlacedAheadAndClearedBehind()
    {
        Engine.Open(1);
        pth path = Find<pth>();
        // These thresholds are expected to give every platform coins and a spike but no power-up,
        // as the counts below check: 3 coins and 1 spike per platform.
        path.numcoinsthrresold = path.spikethrresold = 100;
        path.poweruptheresold = 0;
        // With the highest point at y = 1 and the generation point at x = 60, platforms fill the
        // stretch ahead up to there.
        path.maxheightpoint.position = new Vector3(0, 1, 0);
        Named("GenerationPoint").transform.position = new Vector3(60, 0, 0);
        Run("wait 30");
        // edge holds the right end of the previous platform, starting at 5, and each left end must
        // lie distancemin beyond it. For example, with distancemin 2, a platform 4 wide is centred
        // at 9 and moves edge to 11.
        float edge = 5;
        List<GameObject> platforms = Clones("Platform").OrderBy(p => p.transform.position.x).ToList();
        foreach (GameObject platform in platforms)
        {
            // Between the generator's start height and the highest point.
            Assert.InRange(platform.transform.position.y, 0, 1);
            float half = platform.GetComponent<BoxCollider2D>().size.x / 2;
            Assert.Equal(edge + path.distancemin, platform.transform.position.x - half, 3);
            edge = platform.transform.position.x + half;
        }
        // The last right end lies between 60 and 67.5, so placing runs up to the generation point
        // and overshoots it by at most 7.5.
        Assert.InRange(edge, 60, 67.5f);
        Assert.Equal(3 * platforms.Count, Clones("Coin").Count);
        Assert.Equal(platforms.Count, Clones("Spikes_1").Count);
        Assert.Empty(Clones("PowerUp"));
        // With x = 0 put first as the start, LongPlatform copies must lie 25 to 49 apart, and the
        // last one between 60 and 109.
        List<float> steps = Clones("LongPlatform").Select(p => p.transform.position.x).Prepend(0).OrderBy(x => x).ToList();
        Assert.All(steps.Zip(steps.Skip(1)), s => Assert.InRange(s.Second - s.First, 25, 49));
        Assert.InRange(steps.Last(), 60, 109);

        // The second scene uses the reverse thresholds: no coins or spikes, and a power-up on the
        // first platform.
        Engine.Open(1);
        path = Find<pth>();
        path.numcoinsthrresold = path.spikethrresold = 0;
        path.poweruptheresold = 100;
        // Keeping only the first pool lets Single find exactly one Platform copy after the short
        // wait.
        path.theobjectpools = new[] { path.theobjectpools[0] };
        // Zero gravity keeps the player from falling, so the long wait is not cut short by a fall.
        Named("Player").GetComponent<Rigidbody2D>().gravityScale = 0;
        Run("wait 1");
        GameObject first = Clones("Platform").Single();
        float placed = first.transform.position.x;
        Assert.Single(Clones("PowerUp"));
        Run("tap", "wait 500");
        Assert.Empty(Clones("Coin").Concat(Clones("Spikes_1")));
        // The camera must sit 3 units ahead of the player, and no Platform may stay behind
        // destructionpoint. The first copy is expected active but further right, so it was reused.
        Assert.Equal(3, Named("Main Camera").transform.position.x - Named("Player").transform.position.x, 3);
        Assert.All(Clones("Platform"), p => Assert.True(p.transform.position.x >= Named("destructionpoint").transform.position.x));
        Assert.True(first.activeSelf && first.transform.position.x > placed);
    }

    [Fact]
    public void CoinsAndDiamondsAddTheirValueAndAreSaved()
    {
        PlayerPrefs.SetInt("Score", 10);
        Engine.Open(1);
        pth path = Find<pth>();
        path.numcoinsthrresold = path.spikethrresold = path.poweruptheresold = 0;
        coingenertor coins = Find<coingenertor>();
        // Coins are 0.5 apart and worth 5 each; spawncoin, placed 1.5 ahead of the player, lays a
        // row that the runner collects during the wait.
        coins.distncebtweencoin = 0.5f;
        coins.coinpool.poolobject.GetComponent<coinscr>().scoretogive = 5;
        Run("tap");
        // Two rows, first normal and then doubled: the balance goes 10 + 3×5 + 3×10 = 55, with 6
        // pickup sounds.
        foreach (bool doubled in new[] { false, true })
        {
            Find<scoreee>().shoulddouble = doubled;
            coins.spawncoin(Named("Player").transform.position + new Vector3(1.5f, 0, 0));
            Run("wait 30");
        }
        Assert.Equal(10 + 3 * 5 + 3 * 10, scoreee.coin);
        Assert.Equal(scoreee.coin, PlayerPrefs.GetInt("Score"));
        Assert.Equal(scoreee.coin.ToString(), Shown("CoinText"));
        Assert.Equal(6, Count("sound: Pickup_Coin"));
        Assert.Empty(Clones("Coin"));
        // The diamondscore click with argument 5 adds to a Diamond balance that starts unset, so 5
        // is saved and shown.
        Run("click scoreee.diamondscore 5");
        Assert.Equal(5, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal("5", Shown("DiamondText"));
    }

    [Fact]
    public void PowerUpsDoubleThePointsOrClearTheSpikesForTheirLength()
    {
        Engine.Open(1);
        pth path = Find<pth>();
        // Spikes fill the level while coins and random power-ups stay off, so only the pickups set
        // here act.
        path.spikethrresold = 100;
        path.numcoinsthrresold = path.poweruptheresold = 0;
        Run("wait 10");
        Assert.NotEmpty(Clones("Spikes_1"));
        scoreee score = Find<scoreee>();
        // A base of 1 makes doubling visible: double points must raise it to 2.
        score.pointincsrering = 1;
        Transform generation = Named("GenerationPoint").transform;
        foreach (bool safe in new[] { true, false })
        {
            // Waking the pickup away from the player first lets its random draw happen before the
            // kind is overwritten; moving it onto the player then collects it.
            GameObject pickup = path.poweuppool.getpoll();
            pickup.transform.position = new Vector3(0, -3, 0);
            pickup.SetActive(true);
            Run("wait 1");
            // Its kind was drawn at random when it woke; this one is set.
            powerups kind = pickup.GetComponent<powerups>();
            kind.doublepoints = !safe;
            kind.safe = safe;
            kind.poweruplength = 3;
            pickup.transform.position = Named("Player").transform.position;
            Run("wait 1");
            Assert.False(pickup.activeSelf);
            Assert.Equal(!safe, score.shoulddouble);
            if (safe)
            {
                Assert.Empty(Clones("Spikes_1"));
                // Moving the generation point 20 ahead makes new platforms, and while safe mode
                // runs they must come without spikes.
                generation.position = generation.position + new Vector3(20, 0, 0);
                Run("wait 10");
                Assert.Empty(Clones("Spikes_1"));
            }
            else
            {
                Run("wait 5");
                Assert.Equal(2, score.pointincsrering);
            }
        }
        // Double points began while safe mode ran; both end with the normal values back.
        Run("wait 35");
        Assert.False(score.shoulddouble);
        // Once both power-ups end, spikethrresold is back to 100 and new platforms carry spikes
        // again.
        Assert.Equal(100, path.spikethrresold);
        Assert.Equal(1, score.pointincsrering);
        generation.position = generation.position + new Vector3(20, 0, 0);
        Run("wait 10");
        Assert.NotEmpty(Clones("Spikes_1"));
    }

    [Fact]
    public void HitsCostHealthAndRespawnAtTheStartPoints()
    {
        Engine.Open(1);
        pth path = Find<pth>();
        path.spikethrresold = 0;
        plyrr runner = Find<plyrr>();
        Run("tap", "wait 20");
        // A pooled spike placed 1.5 ahead of the running player is hit within the wait.
        GameObject spike = path.spikepool.getpoll();
        spike.transform.position = runner.transform.position + new Vector3(1.5f, 0, 0);
        spike.SetActive(true);
        Run("wait 20");
        // A spike hit drops health from 1 to between 0.895 and 0.9. It also rebuilds the level
        // from the start, with the first left end at 5 + distancemin, and puts the runner at x =
        // −3 and then at (−3, 1.5, 0).
        Assert.InRange(plyrr.health, 0.895f, 0.9f);
        GameObject first = Clones("Platform").OrderBy(p => p.transform.position.x).First();
        Assert.Equal(5 + path.distancemin, first.transform.position.x - first.GetComponent<BoxCollider2D>().size.x / 2, 3);
        Assert.Equal(-3, runner.transform.position.x);
        Run("wait 30");
        Assert.Equal(new Vector3(-3, 1.5f, 0).ToString(), runner.transform.position.ToString());

        // Falling to y = −5 also costs health and respawns the runner: from about 0.9, health ends
        // near 0.65.
        runner.transform.position = new Vector3(-3, -5, 0);
        Run("wait 30");
        Assert.Equal(0.65f, plyrr.health, 2);
        Assert.Equal(new Vector3(-3, 1.5f, 0).ToString(), runner.transform.position.ToString());

        // A Life pickup gives 0.1 health, never above 1.
        GameObject life = Named("Live");
        // From 0.5, a Life pickup gives 0.6; from 0.95 it would reach 1.05 but is held at 1. Each
        // pickup plays the coin sound.
        foreach (float health in new[] { 0.5f, 0.95f })
        {
            plyrr.health = health;
            life.transform.position = runner.transform.position;
            life.SetActive(true);
            Run("wait 2");
            Assert.False(life.activeSelf);
        }
        Assert.Equal(1, plyrr.health);
        Assert.Equal(2, Count("sound: Pickup_Coin"));
        // Touching JumpColild costs only a sliver, leaving health between 0.999 and 0.9995.
        Named("JumpColild").transform.position = runner.transform.position;
        Run("wait 10");
        Assert.InRange(plyrr.health, 0.999f, 0.9995f);
        // After a respawn, the runner stays at x = −3 until a tap starts it again.
        Run("tap", "wait 10");
        Assert.True(runner.transform.position.x > -3);
    }

    [Fact]
    public void GameOverShowsTheBalancesStopsTimeAndShowsOneInterstitial()
    {
        PlayerPrefs.SetInt("Score", 12);
        PlayerPrefs.SetInt("Diamond", 4);
        Engine.Open(1);
        Run("tap", "wait 10");
        // This small health is used up by running during the wait, which ends the game.
        plyrr.health = 0.0003f;
        Run("wait 10");
        dethrest manager = Find<dethrest>();
        Assert.True(manager.gameoverholder.activeSelf);
        // Time is still 1 right after game over and reaches 0 only after wait 15; exactly one
        // interstitial prints after wait 30.
        Assert.Equal("12", Shown("CoinScore"));
        Assert.Equal("4", Shown("DiaScore"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 15");
        Assert.Equal(0, Time.timeScale);
        Run("wait 30");
        Assert.Equal(1, Count("ad: interstitial shown"));

        // Restart loads a fresh scene with a new manager, the panel hidden, time at 1 and health
        // reset to 1.
        Run("click daeth.resatrtagem", "wait 1");
        Assert.NotSame(manager, Find<dethrest>());
        Assert.False(Find<dethrest>().gameoverholder.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, plyrr.health);
        // Two more game overs, one after restart and one after quitting and playing again, bring
        // interstitials to 3: one per game over.
        plyrr.health = 0;
        Run("wait 30", "click daeth.quittomainmenu");
        Assert.NotNull(Find<mainmenu>());
        Assert.Equal(1, Time.timeScale);
        Run("click mainmenu.palyg", "tap", "wait 10");
        plyrr.health = 0;
        Run("wait 10");
        Assert.True(Find<dethrest>().gameoverholder.activeSelf);
        Assert.Equal(3, Count("ad: interstitial shown"));
    }

    [Fact]
    public void PauseStopsTheRunUntilResumedAndItsButtonsRestoreTime()
    {
        Engine.Open(1);
        // Pause is clicked on both GameUI and plyrr. While paused, time is 0 and neither the
        // player's x nor the distance may change.
        Run("tap", "wait 5", "click GameUI.pause", "click plyrr.Pause");
        GameObject panel = Find<GameUI>().pauseMenuHolder;
        Transform player = Named("Player").transform;
        float x = player.position.x;
        int distance = plyrr.Distance;
        Run("wait 10");
        Assert.Equal(0, Time.timeScale);
        Assert.True(panel.activeSelf);
        Assert.Equal(x, player.position.x);
        Assert.Equal(distance, plyrr.Distance);
        // Both resume handlers restart time. Retry and gotomainmeun from a pause must leave time
        // at 1 in the next scene, and retry gives a new panel.
        Run("click GameUI.resume", "click plyrr.Resume", "wait 10");
        Assert.Equal(1, Time.timeScale);
        Assert.False(panel.activeSelf);
        Assert.True(player.position.x > x && plyrr.Distance > distance);
        Run("click GameUI.pause", "click GameUI.retry");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(panel, Find<GameUI>().pauseMenuHolder);
        Run("click GameUI.pause", "click GameUI.gotomainmeun");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find<mainmenu>());
    }

    [Fact]
    public void ANewHighDistanceIsReportedAndShownOnTheLeaderboard()
    {
        Engine.Open(0);
        // A run of wait 30 must raise highdistance past 25, and opening the leaderboard prints one
        // line with the board's id and that distance.
        Run("click mainmenu.palyg", "tap", "wait 30", "click GameUI.gotomainmeun", "click mainmenu.leaderboardmeun");
        Assert.True(plyrr.highdistance > 25);
        Assert.Equal(1, Count("leaderboard " + leaderboardapi.leaderboard_covered_distance + ": " + plyrr.highdistance));
    }
}

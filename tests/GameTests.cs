/*
 * Drives the game's menu and game scenes through a host that advances frames, then checks UI
 * panels, saved PlayerPrefs values, ad and sound lines in Engine.Output, and object positions.
 * Each test opens a scene with Host.Start and acts through the same public methods, SendMessage
 * calls and inputs the game code receives. It advances time with Host.Step or Host.Run and then
 * reads the results. The static helpers below work on that same shared state: Play loads a level,
 * Thing builds tagged colliders to pass as collision or trigger partners, and RunUntilNear polls
 * movement. Because the state is static, the assembly attribute makes the tests run one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// The moving vehicle is whatever object holds the CollissionController instance, so tests move
    /// it directly and send it the collision and trigger messages.
    /// </summary>
    static GameObject Bus => CollissionController.instance.gameObject;
    /// <summary>
    /// Completion and failure are read only from whether the UIManager panels are active, so these
    /// checks mean something only after a game scene is loaded.
    /// </summary>
    static bool Completed => UIManager.instance.LevelCompletePanel.activeSelf;
    static bool Failed => UIManager.instance.LevelFailPanel.activeSelf;
    static int Cash => PlayerPrefs.GetInt(StringKeys.Key_CashtOTAL);

    /// <summary>Picks a level in the menu, as the player does, and loads the game scene.</summary>
    static void Play(int type = 0, int level = 1)
    {
        // The menu scene has to be started first so that levelUnlockSystem.instance exists.
        // LoadKeyLoop picks the type, AnimallevelNumber saves the level, and the single Step lets
        // the game scene come up.
        Host.Start(Host.MenuScene);
        levelUnlockSystem.instance.LoadKeyLoop(type);
        levelUnlockSystem.instance.AnimallevelNumber(level);
        Host.Step();
    }

    /// <summary>
    /// The partner is identified only by its tag. Each call leaves a new object in the scene, which
    /// is why tests can later find it by name.
    /// </summary>
    static Collider Thing(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    static bool RunUntilNear(GameObject mover, string point, float seconds)
    {
        var target = Find(point).transform.position;
        // This counts 30 steps per simulated second, so 5 seconds allows 150 frames. It returns
        // true as soon as the mover is within 1 unit of the named point.
        for (int frame = 0; frame < seconds * 30; frame++)
        {
            Host.Step();
            if (Vector3.Distance(mover.transform.position, target) < 1) return true;
        }
        return false;
    }

    [Fact]
    public void Ads_StartUpShowsBannerAndKeepsAnInterstitialReady()
    {
        Host.Start(Host.MenuScene);
        Assert.Contains("[Ad] AdMob banner shown at Bottom", Engine.Output);
        // No interstitial is ready straight after start-up, but one is ready after 1.1 s of
        // running.
        Assert.False(AdsScript.interstitialLoad());
        Host.Run(1.1f);
        Assert.True(AdsScript.interstitialLoad());

        // Loading the game scene through the menu shows the interstitial. After 1.2 s another is
        // ready, and calling AdmobInter shows it, so exactly two "shown" lines are expected.
        levelUnlockSystem.instance.LoadLevel(Host.GameScene);
        Assert.Contains("[Ad] AdMob interstitial shown", Engine.Output);
        Host.Run(1.2f);
        Assert.True(AdsScript.interstitialLoad());
        Find("AdsManager").GetComponent<AdsScript>().AdmobInter();
        Assert.Equal(2, Engine.Output.FindAll(l => l == "[Ad] AdMob interstitial shown").Count);
    }

    [Fact]
    public void Ads_RemovedShowNoneButTheRewardedVideoStillLoads()
    {
        Host.Start(Host.MenuScene);
        // Setting RemoveAds, clearing the static ad objects and reloading the menu stands for a
        // fresh launch with ads removed.
        PlayerPrefs.SetInt("RemoveAds", 1);
        // The next launch, before any ad is made.
        AdsScript.interstitial = null;
        AdsScript.rewardBasedVideo = null;
        Application.LoadLevel(Host.MenuScene);
        Host.Run(1.1f);
        levelUnlockSystem.instance.LoadKeyLoop(0);
        levelUnlockSystem.instance.AnimallevelNumber(1);
        Host.Step();
        Bus.SendMessage("OnTriggerEnter", Thing("Water"));
        Assert.True(Failed);
        // After the water failure, neither a video nor an interstitial is shown, yet a requested
        // rewarded video still reports loaded 1.1 s later.
        Assert.DoesNotContain("[Ad] Unity Ads video shown", Engine.Output);
        Assert.False(AdsScript.interstitialLoad());
        AdsScript.RequestRewardBasedVideo();
        Host.Run(1.1f);
        Assert.True(AdsScript.RewardBasedVideoLoad());
    }

    [Fact]
    public void Ads_LevelEndFallsBackToUnityAdsWithoutAnInterstitial()
    {
        Host.Start(Host.MenuScene);
        Host.Run(1.1f);
        // The complete/pause path uses up the one loaded interstitial. The fail path that follows
        // shows a video instead, and the interstitial count stays at one.
        AdsScript.ShowAdOnLevelCompleteOrPause();
        Assert.Single(Engine.Output.FindAll(l => l.StartsWith("[Ad] AdMob interstitial shown")));
        AdsScript.ShowAdOnLevelFail();
        Assert.Contains("[Ad] Unity Ads video shown", Engine.Output);
        Assert.Single(Engine.Output.FindAll(l => l.StartsWith("[Ad] AdMob interstitial shown")));
    }

    [Fact]
    public void Ads_RequestedRewardedVideoLoads()
    {
        Host.Start(Host.MenuScene);
        AdsScript.RequestRewardBasedVideo();
        Host.Run(1.1f);
        Assert.True(AdsScript.RewardBasedVideoLoad());
        // The ready state must agree through both the static check and the component's instance
        // method.
        Assert.True(Find("AdsManager").GetComponent<AdsScript>().RewardedLoaded());
    }

    [Fact]
    public void Menu_OpensReachedLevelsAndSavesThePickedLevel()
    {
        Host.Start(Host.MenuScene);
        var menu = levelUnlockSystem.instance;
        // With the reached level of type 2 set to 3, button 1 is usable, button 2 is not, and lock
        // 2 is shown.
        PlayerPrefs.SetInt(StringKeys.Key_Levels_Max[2], 3);
        menu.LoadKeyLoop(2);
        Assert.True(menu.LevelsPanel.activeSelf);
        Assert.True(menu.intracable[1].interactable);
        Assert.False(menu.intracable[2].interactable);
        Assert.True(menu.Unlock[2].activeSelf);

        // Picking level 3 saves loop 3, a 140 timer and level 3 for type 2, and one step later the
        // game UI exists.
        menu.AnimallevelNumber(3);
        Assert.Equal(3, PlayerPrefs.GetInt(StringKeys.Key_Loop));
        Assert.Equal(140, PlayerPrefs.GetInt(StringKeys.Key_Timer));
        Assert.Equal(3, PlayerPrefs.GetInt(StringKeys.Key_Levels[2]));
        Host.Step();
        Assert.NotNull(Find("UI"));
    }

    [Fact]
    public void Menu_EndlessChallengeAndLevelNumberSaveTheirSettings()
    {
        Host.Start(Host.MenuScene);
        var menu = levelUnlockSystem.instance;
        menu.LoadAnimalPanel();
        Assert.True(menu.AnimalTypePanel.activeSelf);
        // Endless mode stores level type 13 and time 0. A following SetChallengeLevel(2) sets the
        // timer to 400, and SetLevelNumber(0) then overwrites it with 40.
        menu.LoadKeyEndless();
        Assert.Equal(13, PlayerPrefs.GetInt(StringKeys.Key_LevelType));
        Assert.Equal(0, PlayerPrefs.GetInt(StringKeys.Key_Time));
        menu.SetChallengeLevel(2);
        Assert.Equal(400, PlayerPrefs.GetInt(StringKeys.Key_Timer));
        menu.SetLevelNumber(0);
        Assert.Equal(40, PlayerPrefs.GetInt(StringKeys.Key_Timer));
        Host.Step();
        Assert.NotNull(Find("UI"));
        Host.Step();
        // After the second step the controller's temp is still null.
        Assert.Null(CollissionController.instance.temp);
    }

    [Fact]
    public void Shop_BuysOnlyTheNextTypeWithEnoughCash()
    {
        Host.Start(Host.MenuScene);
        var shop = Find("Shop").GetComponent<CashController>();
        // Type 2 is refused while type 1 is not owned, and type 1 is refused for lack of cash. The
        // message text is compared exactly, double spaces included.
        shop.Unlock(2);
        Assert.Equal("Need To Unlock Level Number  2  First", shop.paneltext.text);
        shop.Unlock(1);
        Assert.Equal("Need More  200 Cash To Unlock ", shop.paneltext.text);
        shop.PanelbUTTON();
        Assert.False(shop.panel.activeSelf);

        // With exactly 200 cash the purchase goes through and leaves ":0", so type 1 costs 200.
        // Buying it also unlocks menu button 0 and hides its lock.
        PlayerPrefs.SetInt(StringKeys.Key_CashtOTAL, 200);
        shop.Unlock(1);
        Assert.Equal(1, PlayerPrefs.GetInt(StringKeys.Key_Level_TypeOverAll));
        Assert.Equal(":0", shop.cashtext.text);
        Assert.True(levelUnlockSystem.instance.intracableMenu[0].interactable);
        Assert.False(levelUnlockSystem.instance.UnlockMenu[0].activeSelf);
    }

    [Fact]
    public void Exit_BackKeyOpensPanelAndExitHidesBannerAndQuits()
    {
        Host.Start(Host.MenuScene);
        var exit = Find("Exit").GetComponent<Exit_Control>();
        // Holding Escape for a single step is enough to open the exit panel.
        Input.Held.Add(KeyCode.Escape);
        Host.Step();
        Assert.True(exit.exit_Panel.activeSelf);
        exit.rETURN();
        Assert.False(exit.exit_Panel.activeSelf);
        exit.RateUs();
        exit.Exit();
        // Exit must hide the banner and then quit as the last two log lines, with the RateUs line
        // just before them.
        Assert.Equal(new[] { "[Ad] AdMob banner hidden", "Application quit" }, Engine.Output.GetRange(Engine.Output.Count - 2, 2));
        Assert.StartsWith("Open URL https://play.google.com/", Engine.Output[Engine.Output.Count - 3]);
    }

    [Fact]
    public void LevelSetUp_PlacesEnvironmentCarPlayerWeaponAndTheTypesEnemy()
    {
        Host.Start(Host.MenuScene);
        // Weapon choice 1 is saved before the level is picked and shows up as the player's
        // StartWeapon.
        PlayerPrefs.SetInt(StringKeys.Key_Wapone, 1);
        levelUnlockSystem.instance.LoadKeyLoop(4);
        levelUnlockSystem.instance.AnimallevelNumber(2);
        Host.Step();
        Assert.NotNull(Find("City(Clone)"));
        // For type 4 level 2 the vehicle sits at (0,0,-20), the target at (20,0,0), and the player
        // at x of -150 or less. The enemy prefab for the type is spawned as Animal4(Clone).
        Assert.Equal(new Vector3(0, 0, -20), Bus.transform.position);
        Assert.Equal(new Vector3(20, 0, 0), GameObject.FindGameObjectWithTag("TargetObject").transform.position);
        Assert.True(Find("Player").transform.position.x <= -150);
        Assert.Equal(1, Find("Player").GetComponent<vp_FPWeaponHandler>().StartWeapon);
        Assert.NotNull(Find("Animal4(Clone)"));
        Assert.StartsWith("Animal", ZombiesManager.instance.ReturnStrongZombie().name);
    }

    [Fact]
    public void Enemy_PatrolsChasesAndItsBiteFailsTheLevel()
    {
        Play();
        var enemy = GameObject.FindGameObjectWithTag("Enemy");
        var player = Find("Player");
        // The enemy has to reach Node1 within 5 s without the player near.
        Assert.True(RunUntilNear(enemy, "Node1", 5));

        player.transform.position = enemy.transform.position + new Vector3(50, 0, 0);
        Host.Run(1);
        // A player 50 units away must end up closer than 47 after 1 s, so the enemy closes at
        // least 3 units.
        Assert.True(Vector3.Distance(player.transform.position, enemy.transform.position) < 47);

        // At 1 unit the navigation agent stops, and EndAttack then fails the level and plays
        // ZombieSound.
        player.transform.position = enemy.transform.position + new Vector3(1, 0, 0);
        Host.Step();
        Assert.True(enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        enemy.SendMessage("EndAttack");
        Assert.True(Failed);
        Assert.Contains("Sound ZombieSound plays", Engine.Output);
    }

    [Fact]
    public void Enemy_EachHitCostsTenAndDeathPaysAndCompletes()
    {
        Play();
        var enemy = GameObject.FindGameObjectWithTag("Enemy");
        Host.Step();
        var bar = enemy.GetComponent<EnergyBarToolkit.EnergyBarSpawnerUGUI>().instance.GetComponent<EnergyBar>();
        // Each hit is sent with 25, yet nine hits leave the bar at 10. That fits 10 per hit from
        // 100: 100 - 9 × 10 = 10.
        for (int i = 0; i < 9; i++) enemy.SendMessage("Damage", new vp_DamageInfo(25));
        Assert.Equal(10, bar.valueCurrent);
        Assert.False(Completed);

        // The tenth hit empties the bar, completes the level and pays 50 cash. The enemy is gone
        // 2.1 s later.
        enemy.SendMessage("Damage", new vp_DamageInfo(25));
        Assert.True(Completed);
        Assert.Equal(50, Cash);
        Assert.Equal("+50", LoopMissionController.Instance.cashtext.text);
        Host.Run(2.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
    }

    [Fact]
    public void Bus_ParksAfterFiveSecondsAndLastPassengerCompletesAndOpensNextLevel()
    {
        Play();
        Bus.transform.position = Find("ParkingPoint").transform.position;
        Host.Run(2.5f);
        // Half-full after 2.5 s implies a 5 s count. It is still unparked at 4.9 s and parked at
        // 5.1 s.
        Assert.InRange(Find("ParkingFill").GetComponent<Image>().fillAmount, 0.45f, 0.55f);
        Host.Run(2.4f);
        Assert.False(BusGate.instance.isbusparked);
        Host.Run(0.2f);
        Assert.True(BusGate.instance.isbusparked);

        // Ten more seconds finish the level with 300 cash, shown as ":300", and a "+100" label
        // line.
        Host.Run(10);
        Assert.True(Completed);
        Assert.Equal(300, Cash);
        Assert.Equal(":300", Find("Cash").GetComponent<Text>().text);
        Assert.Contains("CashLabelText: +100", Engine.Output);

        Application.LoadLevel(Host.MenuScene);
        Host.Step();
        levelUnlockSystem.instance.LoadKeyLoop(0);
        // Back in the menu, type 0 shows its first level button as usable.
        Assert.True(levelUnlockSystem.instance.intracable[0].interactable);
    }

    [Fact]
    public void Bus_LeavingTheParkingPointRestartsTheCount()
    {
        Play();
        Bus.transform.position = Find("ParkingPoint").transform.position;
        // Three seconds plus three would pass 5 s, but one step away from the point resets the
        // count, so it stays unparked.
        Host.Run(3);
        Bus.transform.position = new Vector3(0, 0, -10);
        Host.Step();
        Bus.transform.position = Find("ParkingPoint").transform.position;
        Host.Run(3);
        Assert.False(BusGate.instance.isbusparked);
    }

    [Fact]
    public void LevelComplete_OpensNextLevelOnlyFromTheHighestOpenOne()
    {
        Host.Start(Host.MenuScene);
        // Completing level 1 while 3 is already reached leaves the saved maximum at 3.
        PlayerPrefs.SetInt(StringKeys.Key_Levels_Max[0], 3);
        levelUnlockSystem.instance.LoadKeyLoop(0);
        levelUnlockSystem.instance.AnimallevelNumber(1);
        Host.Step();
        Bus.SendMessage("OnTriggerEnter", Thing("FishLine"));
        Assert.True(Completed);
        Assert.Equal(3, PlayerPrefs.GetInt(StringKeys.Key_Levels_Max[0]));
    }

    [Fact]
    public void Missions_RoadLoopsCompleteAtTheGoal()
    {
        // Type 3 checks the loops in order: the level is not complete before each of the three
        // points and is complete after the last. RoadLoop0 is removed by then.
        Play(3);
        for (int i = 0; i < 3; i++)
        {
            Assert.False(Completed);
            Bus.transform.position = Find("RoadLoop" + i).transform.position;
            Host.Step();
        }
        Assert.True(Completed);
        Assert.Null(Find("RoadLoop0"));
    }

    [Fact]
    public void Missions_PlaneFailsOffTheRunwayAndLandsOnTheParkingPoint()
    {
        Play();
        // In plane mode a Runway collision does not fail the level, but a Tree collision does.
        CollissionController.instance.isplane = true;
        Bus.SendMessage("OnCollisionEnter", new Collision(Thing("Runway")));
        Assert.False(Failed);
        Bus.SendMessage("OnCollisionEnter", new Collision(Thing("Tree")));
        Assert.True(Failed);

        // Play reloads a clean level. Landing on the parking point completes within 0.1 s and
        // replaces Bus(Clone) with Wreck(Clone).
        Play();
        CollissionController.instance.isplane = true;
        Bus.transform.position = Find("ParkingPoint").transform.position;
        Host.Run(0.1f);
        Assert.True(Completed);
        Assert.NotNull(Find("Wreck(Clone)"));
        Assert.Null(Find("Bus(Clone)"));
    }

    [Fact]
    public void Missions_CrateFailsAfterFiveSecondsGroundedOnlyOnceLifted()
    {
        Play();
        CollissionController.instance.isCrate = true;
        // Touching Ground before any Lifter contact starts no count, so 5.2 s pass with no
        // failure.
        Bus.SendMessage("OnCollisionEnter", new Collision(Thing("Ground")));
        Host.Run(5.2f);
        Assert.False(Failed);
        Bus.SendMessage("OnCollisionEnter", new Collision(Thing("Lifter")));
        Bus.SendMessage("OnCollisionEnter", new Collision(Thing("Ground")));
        // After a lift, grounding fails the level between 4.8 s and 5.2 s.
        Host.Run(4.8f);
        Assert.False(Failed);
        Host.Run(0.4f);
        Assert.True(Failed);
    }

    [Fact]
    public void Missions_BoxStopsTheControllerAndFishLineCompletes()
    {
        Play();
        var box = Thing("Box");
        // A Box trigger disables the controller, and the box object is removed after one step.
        Bus.SendMessage("OnTriggerEnter", box);
        Assert.False(CollissionController.instance.enabled);
        Host.Step();
        Assert.Null(Find("Box"));
        Bus.SendMessage("OnTriggerEnter", Thing("FishLine"));
        Assert.True(Completed);
    }

    [Fact]
    public void Missions_FinalPointRaisesChallengeOnlyFromTheHighestAndStopsTheTimer()
    {
        Play();
        // Finishing challenge 1 while 2 is already reached leaves the overall at 2. Finishing
        // challenge 2 raises it to 3, completes the level and marks the timer over.
        PlayerPrefs.SetInt(StringKeys.Key_Challenge_Overall, 2);
        PlayerPrefs.SetInt(StringKeys.Key_Challenge, 1);
        Bus.SendMessage("OnTriggerEnter", Thing("FinalPoint"));
        Assert.Equal(2, PlayerPrefs.GetInt(StringKeys.Key_Challenge_Overall));
        PlayerPrefs.SetInt(StringKeys.Key_Challenge, 2);
        Bus.SendMessage("OnTriggerEnter", Thing("FinalAir"));
        Assert.Equal(3, PlayerPrefs.GetInt(StringKeys.Key_Challenge_Overall));
        Assert.True(Completed);
        Assert.True(Timer.instance.isover);
    }

    [Fact]
    public void Missions_WaterFails()
    {
        Play();
        Bus.SendMessage("OnTriggerEnter", Thing("Water"));
        Assert.True(Failed);
    }

    [Fact]
    public void Timer_RunningOutFailsTheLevelOnce()
    {
        Play();
        var text = Find("Timer").GetComponent<Text>();
        // The display reads "10" after 29.5 s. After 11 more seconds it reads "0" and the level
        // has failed, with exactly one fail-panel line, so the count does not fail the level again
        // past zero.
        Host.Run(29.5f);
        Assert.Equal("10", text.text);
        Assert.False(Failed);
        Host.Run(11);
        Assert.True(Failed);
        Assert.Equal("0", text.text);
        Assert.Single(Engine.Output.FindAll(l => l == "LevelFailPanel shown"));
    }

    [Fact]
    public void Timer_StopsWhenTheLevelIsComplete()
    {
        Play();
        Bus.SendMessage("OnTriggerEnter", Thing("FishLine"));
        // After completion the shown time must not change for 2 s.
        string left = Find("Timer").GetComponent<Text>().text;
        Host.Run(2);
        Assert.Equal(left, Find("Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void Paths_CameraFollowsItsPointsAndLoops()
    {
        Play();
        var camera = Find("IntroCamera");
        // The intro camera reaches CamPoint1, then CamPoint2, then CamPoint0 again, each within 3
        // s, so its path loops.
        Assert.True(RunUntilNear(camera, "CamPoint1", 3));
        Assert.True(RunUntilNear(camera, "CamPoint2", 3));
        Assert.True(RunUntilNear(camera, "CamPoint0", 3));

        // Gizmo drawing is triggered by message and checked through the logged line segments and
        // their colours.
        Find("Path0").SendMessage("OnDrawGizmos");
        Find("CameraPath").SendMessage("OnDrawGizmos");
        Assert.Contains("Gizmo line (200.0, 0.0, 0.0) -> (210.0, 0.0, 0.0) RGBA(1, 0, 0, 1)", Engine.Output);
        Assert.Contains("Gizmo line (-50.0, 50.0, 0.0) -> (-40.0, 50.0, 0.0) RGBA(0, 1, 0, 1)", Engine.Output);
    }

    [Fact]
    public void Helpers_OneAdsObjectKeptTimedRemovalAndDebugToggles()
    {
        Host.Start(Host.MenuScene);
        var debug = Find("DebugPanel").GetComponent<DebugPanel>();
        // The same index toggles its debug button on and then off.
        debug.All(0);
        Assert.True(debug.ButtonsDebug[0].activeSelf);
        debug.All(0);
        Assert.False(debug.ButtonsDebug[0].activeSelf);

        Application.LoadLevel(Host.GameScene);
        Host.Step();
        // The AdsManager object survives loading the game scene. Returning to the menu leaves a
        // single object with that tag and logs that the banner was destroyed.
        Assert.NotNull(Find("AdsManager"));
        Application.LoadLevel(Host.MenuScene);
        Host.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("AdsManager"));
        Assert.Contains("[Ad] AdMob banner destroyed", Engine.Output);

        // With delay 1 the popup still exists at 0.9 s and is gone by 1.1 s.
        new GameObject("Popup").AddComponent<Destroy5>().delay = 1;
        Host.Run(0.9f);
        Assert.NotNull(Find("Popup"));
        Host.Run(0.2f);
        Assert.Null(Find("Popup"));
    }
}

/*
 * Stands in for Unity's player loop around the game's scripts. Start wipes the engine, registers
 * BuildGame and BuildMenu as scenes 0 and 1 in Engine.Scenes, and steps once so the queued scene
 * gets built. Step advances one engine frame and then imitates trigger physics. It compares every
 * pair of collider-bearing objects and uses the shared touching set, which remembers the pairs in
 * range the frame before, to choose between Enter, Stay and Exit. The builders wire objects
 * together through the Obj, Panel and Text helpers and put prefabs under an inactive root, so
 * prefabs never wake or touch anything.
 */
using System;
using System.Collections.Generic;
using EnergyBarToolkit;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The part Unity plays for the scripts: it builds the game scene (0) and the menu (1) from the game's
/// components, steps frames, and sends the trigger messages that Unity's physics would.
/// </summary>
public static class Host
{
    public const int GameScene = 0, MenuScene = 1;
    /// <summary>
    /// Length of the mission array and of every array Many fills. ReturnCurrentMi indexes missions
    /// by the Key_Loop pref, so that pref has to stay between 0 and 13.
    /// </summary>
    const int LoopLevels = 14;

    /// <summary>
    /// Object pairs within touch range at the end of the previous Step, ordered as the objects were
    /// found in creation order. New objects are appended, so a pair keeps the same order from frame
    /// to frame and is found again.
    /// </summary>
    static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    /// <summary>A fresh start of the game with that scene loaded.</summary>
    public static void Start(int scene)
    {
        // Reset wipes objects, prefs, held keys and time, so it has to run before the scene is
        // queued and built.
        Engine.Reset();
        // The flag read from the prefs goes with them, as at a fresh install.
        AdsScript.IsAdRemoved = false;
        touching.Clear();
        Engine.Scenes[GameScene] = BuildGame;
        Engine.Scenes[MenuScene] = BuildMenu;
        // Only queues the load. The scene is built at the top of the next engine frame, which the
        // Step below runs along with Start and the first Update of the new scripts.
        SceneManager.LoadScene(scene);
        Step();
    }

    public static void Run(float seconds)
    {
        // Frames at the default 1/30 s, rounded up: Run(2) gives 60 frames, and Run(0.05) gives
        // 1.5, so frames 0 and 1 run.
        for (int frame = 0; frame < seconds * 30; frame++) Step();
    }

    /// <summary>
    /// One frame, then the physics: every object with an enabled collider is a trigger, and two
    /// that come within 1 unit touch.
    /// </summary>
    public static void Step(float seconds = 1 / 30f)
    {
        // Scripts update and any queued scene is built first, so the trigger pass measures
        // positions as this frame left them.
        Engine.Step(seconds);
        var bodies = new List<Collider>();
        // Only the first enabled collider found on each object counts. An enemy carrying both a
        // MeshCollider and a CapsuleCollider therefore gets each message once and never pairs with
        // itself. Colliders under inactive objects, such as the prefabs, are not found at all.
        foreach (var c in UnityEngine.Object.FindObjectsOfType<Collider>())
            if (c.enabled && !bodies.Exists(b => b.gameObject == c.gameObject)) bodies.Add(c);
        var now = new HashSet<(GameObject, GameObject)>();
        for (int i = 0; i < bodies.Count; i++)
            for (int j = i + 1; j < bodies.Count; j++)
            {
                Collider a = bodies[i], b = bodies[j];
                var pair = (a.gameObject, b.gameObject);
                // Whether the pair was in range last frame picks Enter or Stay; an out-of-range
                // pair that was touching gets one OnTriggerExit and is then forgotten. A pair
                // whose object was removed, deactivated or lost its enabled collider is no longer
                // listed, so it drops out without an Exit.
                bool touched = touching.Contains(pair);
                // Strictly under 1 unit between transform positions: objects at x 0 and x 1 do not
                // touch, while x 0 and x 0.9 do.
                if (Vector3.Distance(a.transform.position, b.transform.position) < 1)
                {
                    now.Add(pair);
                    Send(touched ? "OnTriggerStay" : "OnTriggerEnter", a, b);
                }
                else if (touched) Send("OnTriggerExit", a, b);
            }
        touching = now;
    }

    static void Send(string message, Collider a, Collider b)
    {
        // Each side gets the message with the other's collider as its argument, a first.
        a.gameObject.SendMessage(message, b);
        b.gameObject.SendMessage(message, a);
    }

    static void BuildMenu()
    {
        var ads = Obj("AdsManager", tag: "AdsManager");
        ads.AddComponent<DontDestroy>();
        ads.AddComponent<AdsScript>();
        ads.AddComponent<AdsChecker>();

        var menu = Obj("Menu").AddComponent<levelUnlockSystem>();
        menu.LevelTypePanel = Obj("LevelTypePanel");
        menu.AnimalTypePanel = Panel("AnimalTypePanel");
        menu.LevelsPanel = Panel("LevelsPanel");
        // Makes buttons Level2 to Level13 under LevelsPanel and AnimalType1 to AnimalType10 under
        // AnimalTypePanel. The lock objects come back as the arrays, and the buttons fill the
        // menu's matching fields through out.
        menu.Unlock = Locks("Level", 2, 12, menu.LevelsPanel, out menu.intracable);
        menu.UnlockMenu = Locks("AnimalType", 1, 10, menu.AnimalTypePanel, out menu.intracableMenu);

        var shop = Obj("Shop").AddComponent<CashController>();
        shop.cashtext = Text("Cash");
        shop.panel = Panel("MessagePanel");
        shop.paneltext = Text("Message", shop.panel);

        Obj("Exit").AddComponent<Exit_Control>().exit_Panel = Panel("ExitPanel");
        Obj("DebugPanel").AddComponent<DebugPanel>().ButtonsDebug = new[] { Panel("DebugCash"), Panel("DebugLevels") };
    }

    /// <summary>Level buttons, locked, each with its lock icon.</summary>
    static GameObject[] Locks(string name, int first, int count, GameObject panel, out Button[] buttons)
    {
        var locks = new GameObject[count];
        buttons = new Button[count];
        for (int i = 0; i < count; i++)
        {
            // Named by number from first: first 2 and i 0 give Level2, with the child lock
            // Level2Lock. Every button starts not interactable.
            var button = Obj(name + (first + i), panel);
            buttons[i] = button.AddComponent<Button>();
            buttons[i].interactable = false;
            locks[i] = Obj(button.name + "Lock", button);
        }
        return locks;
    }

    static void BuildGame()
    {
        // Prefabs lie under an inactive object, out of play, as assets do.
        var prefabs = Panel("Prefabs");

        var cash = Obj("Cash");
        cash.AddComponent<CashView>().cashText = cash.AddComponent<Text>();
        var ui = Obj("UI").AddComponent<UIManager>();
        ui.LevelCompletePanel = Panel("LevelCompletePanel");
        ui.LevelFailPanel = Panel("LevelFailPanel");
        var timer = Obj("Timer");
        timer.AddComponent<Timer>().timertext = timer.AddComponent<Text>();
        var parkingFill = Obj("ParkingFill");
        parkingFill.AddComponent<ImageController>().image = parkingFill.AddComponent<Image>();

        var loops = Obj("LoopMissions", tag: "LoopController");
        var loopController = loops.AddComponent<LoopMissionController>();
        loopController.cashtext = Text("Reward");
        loopController.missions = new LoopMissions[LoopLevels];
        for (int i = 0; i < LoopLevels; i++)
        {
            loopController.missions[i] = Obj("Loop" + i, loops).AddComponent<LoopMissions>();
            // Three loops per mission, matching the three RoadLoop objects made next.
            loopController.missions[i].total = 3;
        }
        // Road loops at z 30, 40 and 50 are 10 units apart, so no two touch each other.
        for (int i = 0; i < 3; i++) Obj("RoadLoop" + i, tag: "RoadLoop", z: 30 + 10 * i).AddComponent<Collider>();

        Obj("Environment").AddComponent<EnvoirmentManager>().Envoirments = new[] { Obj("City", prefabs) };

        var player = Obj("Player", tag: "Player");
        player.AddComponent<vp_FPWeaponHandler>();
        player.AddComponent<WaponeManager>();
        var spawns = Obj("PlayerSpawns");
        spawns.AddComponent<PositionManager>().player = player.transform;
        Obj("Spawn0", spawns, x: -150);
        Obj("Spawn1", spawns, x: -160);

        var bus = Obj("Bus", prefabs);
        bus.AddComponent<Collider>();
        // Bus and Wreck lie under Prefabs and stay inactive until something copies them.
        bus.AddComponent<CollissionController>().destroyedcar = Obj("Wreck", prefabs);
        var cars = Obj("CarSelection").AddComponent<CarSelection>();
        // Many puts the same bus, spawn, target and target spawn in all 14 slots, so any index
        // from 0 to 13 picks them.
        cars.cars = Many(bus);
        cars.positions = Many(Obj("CarSpawn", z: -20).transform);
        cars.Targets = Many(Obj("Target", prefabs, "TargetObject"));
        cars.Target_positions = Many(Obj("TargetSpawn", x: 20).transform);

        // The parking point is at the origin; a bus touches it only within 1 unit of there.
        Obj("ParkingPoint", tag: "ParkingPoint").AddComponent<Collider>();
        // At x 3 the gate is 3 units from the origin, outside touch range of the parking point and
        // of a bus parked on it.
        var gate = Obj("BusGate", x: 3);
        gate.AddComponent<Collider>();
        var busGate = gate.AddComponent<BusGate>();
        busGate.panel = Obj("CashPopups");
        busGate.cashtext = Obj("CashLabel", prefabs);
        busGate.cashtext.AddComponent<Destroy5>().delay = 1;
        Text("CashLabelText", busGate.cashtext);
        Obj("Passengers").AddComponent<PassengerManager>();
        for (int i = 0; i < 3; i++)
        {
            // Passengers stand at x 8, 11 and 14 with z 5. They are 3 units apart, so they never
            // touch each other. PassengerManager counts them by the STAG tag when it starts.
            var passenger = Obj("Passenger" + i, tag: "STAG", x: 8 + 3 * i, z: 5);
            passenger.AddComponent<Collider>();
            passenger.AddComponent<Animator>();
            passenger.AddComponent<AnimalController>().cash = 100;
        }

        var barObject = Obj("EnergyBar", prefabs);
        barObject.AddComponent<EnergyBar>();
        var bar = barObject.AddComponent<EnergyBarUGUIBase>();
        var animals = new GameObject[10];
        // Ten enemies under Prefabs, all sharing one energy bar prefab.
        for (int i = 0; i < animals.Length; i++) animals[i] = Enemy("Animal" + i, prefabs, bar);
        Obj("AnimalManager").AddComponent<AnimalManager>().Animals = animals;
        var zombies = Obj("ZombiesManager").AddComponent<ZombiesManager>();
        // All three zombie lists are the same array of ten animals, and the sound lists below
        // likewise share one one-element array.
        zombies.averageZombies = zombies.midumZombies = zombies.strongZombie = animals;
        var sounds = Obj("SoundMaster").AddComponent<SoundMaster>();
        sounds.audios = sounds.attack = sounds.death = new[] { Obj("ZombieSound").AddComponent<AudioSource>() };

        var paths = Obj("PathManager");
        paths.AddComponent<PathManager>();
        var path = Obj("Path0", paths);
        path.AddComponent<CreatPath>().DINOPOS = Obj("DinoPos", x: 200).transform;
        float[,] nodes = { { 200, 0 }, { 210, 0 }, { 210, 10 }, { 200, 10 } };
        // Nodes form a 10-unit square at y 0 with corners (200,0), (210,0), (210,10) and (200,10)
        // in x and z. DinoPos sits on the first corner.
        for (int i = 0; i < 4; i++) Obj("Node" + i, path, "Path", nodes[i, 0], 0, nodes[i, 1]).AddComponent<Collider>();

        var cameraPath = Obj("CameraPath");
        var drawPath = cameraPath.AddComponent<CreateAndDrawPath>();
        // i % 2 and i / 2 place the points at (-50,50,0), (-40,50,0) and (-50,50,10). The intro
        // camera starts at z -5, 5 units from the first point and out of touch range.
        for (int i = 0; i < 3; i++) Obj("CamPoint" + i, cameraPath, "pathCam", -50 + 10 * (i % 2), 50, 10 * (i / 2)).AddComponent<Collider>();
        var introCamera = Obj("IntroCamera", x: -50, y: 50, z: -5);
        introCamera.AddComponent<Collider>();
        introCamera.AddComponent<FollowPath>().getpath = drawPath;
    }

    /// <summary>
    /// Builds one enemy prefab. Of its two colliders, the trigger pass uses only the MeshCollider,
    /// which is added first. Both footstep sounds and the roar share one AudioSource.
    /// </summary>
    static GameObject Enemy(string name, GameObject prefabs, EnergyBarUGUIBase bar)
    {
        var enemy = Obj(name, prefabs, "Enemy");
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Animator>();
        var audio = enemy.AddComponent<AudioSource>();
        enemy.AddComponent<vp_SurfaceIdentifier>();
        enemy.AddComponent<MeshCollider>();
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<EnergyBarSpawnerUGUI>().barPrefab = bar;
        var movenav = enemy.AddComponent<Movenav>();
        movenav.cashamount = 50;
        movenav.state = "Hit";
        movenav.step1 = movenav.step2 = movenav.TrexRoar = audio;
        return enemy;
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name) { tag = tag };
        // Parent first, then position, which is a world position; a null parent makes a root
        // object.
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Panel(string name, GameObject parent = null)
    {
        var panel = Obj(name, parent);
        // Hidden during the build, so it prints nothing, and neither its scripts nor those of its
        // children are woken with the scene.
        panel.SetActive(false);
        return panel;
    }

    static Text Text(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static T[] Many<T>(T item)
    {
        var items = new T[LoopLevels];
        // Every slot holds the same reference, not a copy.
        Array.Fill(items, item);
        return items;
    }
}

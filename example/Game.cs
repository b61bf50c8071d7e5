// The host's part, as Unity does it when it loads the game: builds in code the objects of each build index
// with the project's scripts on them and the values an inspector would hold, then plays frames from typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Layer numbers for the player and the enemies; Level turns each into a one-bit mask by
    /// shifting, so enemy layer 9 becomes 1 &lt;&lt; 9 = 512.
    /// </summary>
    public const int PlayerLayer = 8, EnemyLayer = 9;

    public static void Main(string[] args)
    {
        // Build is installed before Start receives the starting index, which is the first argument
        // parsed as an int, or 0 when there is none.
        Engine.Builder = Build;
        Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        // Reads steps until input ends, when ReadLine returns null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // An unknown key name makes Enum.Parse throw ArgumentException, so its message is
            // printed and the next line is read.
            try { Play(line); }
            catch (ArgumentException e) { Console.WriteLine(e.Message); }
        }
    }

    // One step: the keys it names held for its number of frames (default 1), click@X,Y in its first frame,
    // mouse@DX,DY in each frame; or "look", which prints the scene.
    public static void Play(string line)
    {
        // Only a line that is exactly "look" after trimming prints the scene, and it plays no
        // frame.
        if (line.Trim() == "look") { Look(); return; }
        int frames = 1;
        Vector2 mouse = default;
        Vector2? click = null;
        var keys = new HashSet<KeyCode>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Any integer word sets the frame count and the last one wins, so "W 30" holds W for
            // 30 frames. A count of 0 or less plays nothing.
            if (int.TryParse(word, out int n)) frames = n;
            else if (word.StartsWith("click@")) click = Point(word);
            else if (word.StartsWith("mouse@")) mouse = Point(word);
            else keys.Add(Enum.Parse<KeyCode>(word, true));
        }
        for (int i = 0; i < frames; i++)
        {
            // The same key set and mouse delta are given to every frame of the step.
            Input.held = keys;
            Input.mouse = mouse;
            // A click lasts only one frame, so "click@X,Y 10" clicks once and then waits nine
            // frames.
            Input.click = i == 0 ? click : null;
            Engine.Frame();
        }
    }

    static Vector2 Point(string word)
    {
        // Both prefixes, "click@" and "mouse@", are 6 characters, so Substring(6) leaves "X,Y".
        // For example "mouse@3,-2" gives (3, -2), and any numbers after the second are ignored.
        float[] xy = word.Substring(6).Split(',').Select(float.Parse).ToArray();
        return new Vector2(xy[0], xy[1]);
    }

    static void Look()
    {
        // Only objects active in the hierarchy are listed, each followed by its text, slider value
        // and image colour when it has those components.
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
            Console.WriteLine(o.name + " " + o.transform.position
                + (o.GetComponent<Text>() is Text t ? " text \"" + t.text + "\"" : "")
                + (o.GetComponent<Slider>() is Slider s ? " slider " + s.value : "")
                + (o.GetComponent<Image>() is Image i ? " colour " + i.color : ""));
    }

    public static void Build(int index)
    {
        Console.WriteLine("-- level " + index + " loaded");
        // Index 0 is the menu and 5 is the room; every other index is built as a combat level.
        if (index == 0) Menu();
        else if (index == 5) Room();
        else Level(index);
    }

    static GameObject Make(string name, float x = 0, float z = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        // The parent is set before localPosition, so x and z are measured from the parent, and y
        // is always 0.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, 0, z);
        return g;
    }

    static GameObject Body(GameObject g, float radius = 0.5f, bool trigger = false)
    {
        // A trigger collider detects overlap instead of blocking. Level and ButtonRoom use
        // triggers for power-ups, buttons and End.
        var c = g.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return g;
    }

    static void Menu()
    {
        Make("Main Camera").AddComponent<cameraAroundPlayer>().speed = 10;
        var light = Make("Directional Light");
        light.AddComponent<Light>();
        light.AddComponent<LightImprove>();
        var tracker = Engine.Prefab("informationTracker");
        tracker.AddComponent<gameInfo>();
        // The tracker prefab is given its gameInfo component before it is handed to
        // instantiateTracker.
        Make("instantiateTracker").AddComponent<instantiateTracker>().it = tracker;
        Make("Menu").AddComponent<playButton>();
    }

    // Levels 1-3 and the boss level 4: the player walks toward -z (W, as Movement reverses it), the enemies wait 16 ahead.
    static void Level(int index)
    {
        var player = Body(Make("Player"));
        player.tag = "Player";
        player.layer = PlayerLayer;
        player.AddComponent<Rigidbody>();
        player.AddComponent<Movement>().animator = player.AddComponent<Animator>();
        var combat = player.AddComponent<Combat>();
        combat.enemyLayers = 1 << EnemyLayer;
        combat.attackRange = 2; // the enemies stop 3 away: the attack must reach them there
        // Three model children sit at the player's origin.
        for (int i = 0; i < 3; i++) Make("Model" + i, 0, 0, player);
        Make("AttackPoint", 0, 1, player);
        Make("Main Camera").AddComponent<CameraFollow>().player = player;

        var ui = Make("UI");
        // Bar is nested two deep: UI, then HealthBar, then Bar.
        var bar = Make("Bar", 0, 0, Make("HealthBar", 0, 0, ui));
        var health = bar.AddComponent<healthBar>();
        health.healthSlider = bar.AddComponent<Slider>();
        health.healthValue = bar.AddComponent<Text>();
        // After HealthBar, LevelObjective is UI's second child; ButtonRoom finds it with
        // GetChild(1).
        Make("LevelObjective", 0, 0, ui).AddComponent<Text>().text = "Defeat every enemy";
        Make("ObjectiveText", 0, 0, ui).AddComponent<Text>();
        var enemies = Make("Enemies");
        ui.AddComponent<Objective>().enemyTracker = enemies;

        // Enemies per index: level 1 has 2, level 2 has 1, level 3 has 3 and the boss level has 1.
        // Entry 0 is never read, because index 0 builds the menu.
        int count = new[] { 0, 2, 1, 3, 1 }[index];
        for (int i = 0; i < count; i++)
        {
            // x is centred on 0, 3 apart: with count 3, 3i - 3 gives -3, 0 and 3; with count 2 it
            // gives -1.5 and 1.5.
            var enemy = Body(Make(index == 4 ? "Boss" : "Enemy" + (i + 1), 3 * i - 1.5f * (count - 1), -16, enemies));
            enemy.layer = EnemyLayer;
            var fsm = enemy.AddComponent<EnemySimpleFSM>();
            fsm.player = player;
            fsm.enemyAnimator = enemy.AddComponent<Animator>();
            fsm.attackPoint = Make("EnemyAttackPoint", 0, 2.5f, enemy).transform;
            fsm.playerLayer = 1 << PlayerLayer;
            if (index == 4) { fsm.maxHealth = 200; fsm.attackDamage = 20; }
        }
        // Power-ups at x = -3, 0 and 3, 5 along -z, each carrying its val of 0, 1 or 2.
        for (int val = 0; val < 3; val++) Body(Make("PowerUp" + val, 3 * val - 3, -5), 0.5f, true).AddComponent<powerUpScript>().val = val;

        var end = Body(Make("End", 0, 4), 1, true);
        // Each level pairs its own tracker on Enemies, pointed at End, with its own completion
        // script on End.
        if (index == 1) { enemies.AddComponent<EnemyTracker>().endLevelTrigger = end; end.AddComponent<LevelComplete>(); }
        if (index == 2) { enemies.AddComponent<EnemyTrack2>().endLevelTrigger = end; ButtonRoom(ui, end.AddComponent<Level2Complete>()); }
        if (index == 3) { enemies.AddComponent<EnemyTracker3>().endLevelTrigger = end; end.AddComponent<Level3Complete>(); }
        if (index == 4) { enemies.AddComponent<EnemyTrackFinal>().endLevelTrigger = end; end.AddComponent<FinalLevelComplete>(); }
    }

    // Level 2's buttons stand in a row toward +x (A, as Movement reverses it), 4 apart.
    static void ButtonRoom(GameObject ui, Level2Complete complete)
    {
        var bm = Make("BM").AddComponent<BMScript>();
        bm.LC = complete;
        bm.Directions = Make("Directions", 0, 0, ui);
        bm.Directions.AddComponent<Text>().text = "Press F on the buttons in order";
        bm.Directions.SetActive(false);
        var fills = new GameObject[4];
        // Fill1 to Fill4 are added to UI after ObjectiveText, so UI's child 1 stays
        // LevelObjective.
        for (int i = 0; i < 4; i++) (fills[i] = Make("Fill" + (i + 1), 0, 0, ui)).AddComponent<Image>().color = Color.blue;
        (bm.fill1, bm.fill2, bm.fill3, bm.fill4) = (fills[0], fills[1], fills[2], fills[3]);
        // Button n is placed at x = 4n + 1, which puts buttons 1 to 4 at x = 5, 9, 13 and 17.
        GameObject Button(int n) => Body(Make("Button" + n, 4 * n + 1, 0), 1, true);
        var one = Button(1).AddComponent<ButtonTriggerOne>(); one.BM = bm; one.fill = fills[0];
        var two = Button(2).AddComponent<ButtonTriggerTwo>(); two.BM = bm; two.fill = fills[1];
        var three = Button(3).AddComponent<ButtonTriggerThree>(); three.BM = bm; three.fill = fills[2];
        var four = Button(4).AddComponent<ButtonTriggerFour>(); four.BM = bm; four.fill = fills[3];
        four.LO = ui.transform.GetChild(1).GetComponent<Text>();
    }

    // The first-person room: the player looks toward +z, "End" 8 ahead.
    static void Room()
    {
        var player = Body(Make("Player"));
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<CharacterController>();
        // The camera is a child of the player, so it moves with the player.
        Make("Main Camera", 0, 0, player).AddComponent<MouseCamLook>();
        // This enemy is given no collider and starts at (5, 0, 5).
        Make("Enemy", 5, 5).AddComponent<Enemy>().player = player;
        Body(Make("End", 0, 8), 1, true).AddComponent<EndLevel>();
        Make("Next").AddComponent<nextLevelScript>();
    }
}

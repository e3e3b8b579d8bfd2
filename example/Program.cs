// The start: a console program that plays the Unity engine's part. It builds the levels that the
// scenes would hold, steps frames at 60 a second and turns typed commands into touches and keys;
// after each command it writes one line of the game's state.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Start comes first so that the Menu level is built before the first command is read.
        Start();
        string line;
        while (!Application.ended && (line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
    }

    public static void Start()
    {
        // Build must be set before any load, since Engine.Load hands every level name to it.
        Engine.Build = Build;
        Engine.Load("Menu");
    }

    /// <summary>Runs one command (tap X Y, swipe X1 Y1 X2 Y2, back, wait S, where NAME).</summary>
    public static string Run(string command)
    {
        // Empty entries are dropped so that extra spaces don't shift the words; a blank line
        // leaves w empty, and w[0] then throws.
        var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            // A tap takes two frames at one point, Began and then Ended, so code that reacts on
            // Began sees it one frame before the touch ends.
            case "tap": Touch(F(1), F(2), TouchPhase.Began); Touch(F(1), F(2), TouchPhase.Ended); break;
            // A swipe takes three frames: Began at the start point, then Moved and Ended at the
            // end point.
            case "swipe": Touch(F(1), F(2), TouchPhase.Began); Touch(F(3), F(4), TouchPhase.Moved); Touch(F(3), F(4), TouchPhase.Ended); break;
            // Escape is held for one frame only, since Step clears Input.key at the end of each
            // frame.
            case "back": Input.key = KeyCode.Escape; Frame(); break;
            // Seconds become frames at 60 a second, rounded: wait 0.1 runs 6 frames and wait 1
            // runs 60.
            case "wait": for (int i = 0; i < Math.Round(F(1) * 60); i++) Frame(); break;
            // For an unknown name nothing follows "at", since the null position is joined as an
            // empty string.
            case "where": Console.WriteLine(w[1] + " at " + GameObject.Find(w[1])?.transform.position); break;
        }
        var hero = GameObject.Find("Hero")?.transform.position.ToString() ?? "-";
        return $"{Engine.level}: hero {hero}, playing {PONMenu.playing}, home {PONMenu.home}, score {UpdaterScript.score}";
    }

    public static void Frame() { Engine.Step(1f / 60); }

    static void Touch(float x, float y, TouchPhase phase)
    {
        // The array is replaced rather than added to, and Step empties it after the frame, so each
        // phase is seen in exactly one frame.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Frame();
    }

    /// <summary>Builds a level's objects as its scene would hold them.</summary>
    static void Build(string level)
    {
        // Engine.Load is reached from Step only after Step has cleared Engine.next, so this
        // request stays pending and Game loads at the end of the following frame: loading lasts
        // one frame with no objects.
        if (level == "loading") Application.LoadLevel("Game");
        if (level == "Menu")
        {
            // The Menu script's fields are filled before any frame runs, so they are in place when
            // Step first calls its Start.
            var menu = Obj("Menu").AddComponent<Menu>();
            menu.guiScore = Obj("Best").AddComponent<TextMesh>();
            // A tap hits a button when it falls under 100 pixels across and under 30 pixels up or
            // down from the button's centre, since Raycast halves the 200 by 60 size; tap 400 410
            // still hits Title.
            Button("Title", 400, 400);
            Button("Play", 400, 300);
            menu.volButton = Button("Volume", 400, 200).AddComponent<TextMesh>();
            Button("Rate", 250, 100);
            Button("Exit", 550, 100);
            Obj("HighScore").AddComponent<GUIText>().gameObject.AddComponent<LoadHighScore>();
            Obj("Runner").AddComponent<MenuRun>();
        }
        if (level != "Game") return;
        Obj("GameState").AddComponent<PONMenu>();
        var hud = Obj("HUD");
        var h = hud.AddComponent<PONmenuHide>();
        h.tap = Obj("Tap").AddComponent<GUIText>();
        h.score = Obj("Score").AddComponent<GUIText>();
        h.coin = Obj("Coins").AddComponent<GUIText>();
        h.finalScore = Obj("FinalScore").AddComponent<GUIText>();
        h.finalCoin = Obj("FinalCoins").AddComponent<GUIText>();
        h.finalHsTitle = Obj("NewBest").AddComponent<GUIText>();
        h.mscore = Obj("Best").AddComponent<GUIText>();
        h.mscore.gameObject.AddComponent<LoadHighScore>();
        h.mcoin = Obj("BestCoins").AddComponent<GUIText>();
        h.mscoreTitle = Obj("BestTitle").AddComponent<GUIText>();
        h.menu = hud.transform;
        h.t1 = Obj("Banner1").AddComponent<GUITexture>();
        h.t2 = Obj("Banner2").AddComponent<GUITexture>();
        h.pause = Button("Pause", 750, 450).AddComponent<TextMesh>();
        h.pause.text = "Pause";
        h.pause.gameObject.AddComponent<Pause>().pauseButton = h.pause;
        h.goplay = Button("Play", 300, 200).AddComponent<TextMesh>();
        h.gohome = Button("Home", 500, 200).AddComponent<TextMesh>();
        // The FinalScore object carries both the GUIText that PONmenuHide gets and a TextMesh that
        // GameOverScreen gets.
        hud.AddComponent<GameOverScreen>().guiScore = h.finalScore.gameObject.AddComponent<TextMesh>();
        Obj("Character").AddComponent<Animation>().gameObject.AddComponent<GameOverAnimation>();
        var back = Obj("Back");
        back.AddComponent<backButton>().adComp = back.AddComponent<callad>();

        var hero = Obj("Hero", z: -10);
        // Hero has no collider of its own. The 1-unit box on its Pelvis child is what meets
        // enemies, and it moves with Hero because its position is taken from the parent's.
        Box(Obj("Bip01 Pelvis", parent: hero), 1, 1, 1);
        var model = Obj("Lion_Run", parent: hero);
        model.AddComponent<Animation>();
        var arm = Obj("Arm", parent: hero);
        arm.AddComponent<Renderer>().enabled = false;
        hero.AddComponent<AudioSource>();
        var g = hero.AddComponent<GestureDetection>();
        g.iRadar = model;
        g.arm = arm.transform;
        g.swordSound = Clip("sword");
        g.jumpSound = Clip("jump");
        hero.AddComponent<UpdaterScript>();
        hero.AddComponent<JumpSound>().angrySound = Clip("angry");

        // Boxes touch while the centre distance on each axis is under half their summed sizes.
        // With the Pelvis box, that sum is 11, so the hero touches this zone while |z - 20| < 5.5,
        // which it first reaches at z 14.5.
        var zone = Box(Obj("AttackZone", z: 20), 10, 10, 10).AddComponent<WarrierCollider>();
        zone.crySound = Clip("cry");
        zone.hitSound = Clip("hit");
        // Enemies sit at their container's origin, so the containers place the lion at z 40 and
        // the warriors at 80 and 120; moving a container moves its enemy with it.
        var lionBox = Obj("LionContainer", z: 40);
        var lion = Enemy("Lion", lionBox).AddComponent<ColliderLionResult>();
        lion.ticSound = Clip("tic");
        lion.kickSound = Clip("kick");
        lion.lion_death = Clip("lion death");
        lion.iRadar = model;
        lion.LionContainer = lionBox;
        lion.gameObject.AddComponent<LionPaws>().paw = Clip("paw");
        zone.Lion = lion.gameObject;
        foreach (var (name, z) in new[] { ("Warrior", 80), ("Warrior2", 120) })
        {
            var box = Obj(name + "Container", z: z);
            var warrior = Enemy(name, box).AddComponent<CollisionWarriorResult>();
            warrior.manSound = Clip("man");
            warrior.kickSound = Clip("kick");
            warrior.monstercry = Clip("monster cry");
            warrior.iRadar = model;
            warrior.LionContainer = box;
        }
        Obj("Water").AddComponent<Renderer>().gameObject.AddComponent<Transparent>();
        Obj("Rock", z: 500).AddComponent<Killer>();
        Obj("Far", z: 1100).AddComponent<Killer>();
    }

    /// <summary>An object at x, y, z, or at that offset from its parent.</summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        // The parent is set before the position so that x, y and z are taken as an offset from the
        // parent.
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Box(GameObject o, float x, float y, float z)
    {
        o.AddComponent<Collider>().size = new Vector3(x, y, z);
        return o;
    }

    /// <summary>A button at pixel x, y: 200 by 60 pixels.</summary>
    static GameObject Button(string name, float x, float y) => Box(Obj(name, x, y), 200, 60, 1);

    static GameObject Enemy(string name, GameObject container)
    {
        var o = Box(Obj(name, parent: container), 2, 2, 2);
        o.AddComponent<AudioSource>();
        o.AddComponent<Animation>().Play("walk");
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
}

// The start: does the host's part that Unity does for the game. It lays out the prefabs and the three scenes
// that the scripts look up (blank art: no sprites, only names, tags, fields, colliders and wiring), then
// plays them on the stand-in engine in stubs/ from typed commands, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Host
{
    /// <summary>
    /// The three puzzle steps, each naming the parts built in that step; PuzzleScene takes each
    /// step's count from its length (2, 2 and 1) and makes one draggable piece per name.
    /// </summary>
    static readonly string[][] groups = { new[] { "Than", "Chan" }, new[] { "Dau", "Duoi" }, new[] { "Sung" } };
    /// <summary>
    /// Local positions of the parts under each dinosaur's module object. Dino makes a 1 by 1 box at
    /// each, so the part named in groups and its piece share a name.
    /// </summary>
    static readonly Dictionary<string, Vector3> parts = new Dictionary<string, Vector3>
    {
        ["Than"] = new Vector3(0, 0, 0), ["Chan"] = new Vector3(0, -2, 0), ["Dau"] = new Vector3(-2, 1.5f, 0),
        ["Duoi"] = new Vector3(2, 1, 0), ["Sung"] = new Vector3(-2, -1, 0),
    };
    /// <summary>
    /// Clips for SoundManager.arrSound, which plays by matching the clip's name, so a name the
    /// scripts ask for that is missing here plays nothing.
    /// </summary>
    static readonly string[] sounds = { "ready go", "Dead", "no tru", "no_nho", "dinh_chuong", "ten lua", "ten lua X",
        "ban chuong", "ban chuong X", "bat khien", "tat khien", "stage complete", "stage failed" };
    /// <summary>
    /// The three dinosaur prefabs made by Begin. The menu names its choices after them, Character
    /// and EnemyManager get the array, and IconsManager gets one child per name.
    /// </summary>
    static GameObject[] dinos;
    /// <summary>
    /// Prefab that SoundManager.music_T_rex points at; Next_Music_T_rex instantiates it.
    /// </summary>
    static GameObject musicFight;

    public static void Main(string[] args)
    {
        Begin();
        // The seed is set after Begin has run its first frame, so it governs everything from the
        // first typed command; a first argument that is not an integer makes int.Parse throw.
        if (args.Length > 0) Random.InitState(int.Parse(args[0]));
        Console.WriteLine(Screen());
        // Reads commands until input ends, printing each one's answer, which always ends with the
        // screen.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    /// <summary>Makes the prefabs, registers the scenes and loads the main menu.</summary>
    public static void Begin()
    {
        // Clearing first lets Begin be called again for a new game, since the engine's objects,
        // timers and scenes would otherwise pile up.
        Engine.Clear();
        // Taken out of the scene at once, so it is never started, updated or found; it serves only
        // as the prefab in each dinosaur's HP.eff_bang.
        var bang = Engine.Prefab(Obj("eff_bang"));
        var fire = Shot("Fire", "Fire", 1, 1, 0);
        fire.AddComponent<Fire>();
        Particle(fire);
        // The laser is tagged Fire too. Its box is 20 wide with its centre 10 to the left, so in
        // Unity terms it spans from 20 units left of the object up to the object.
        var laze = Shot("Laze", "Fire", 20, 1, -10);
        laze.AddComponent<Flash>().timeDestroy = 2;
        Particle(Obj("beam", laze.transform));
        var mg = Shot("MG", "MG", 0.5f, 0.5f, 0);
        mg.AddComponent<Fire>();
        var rocket = Shot("Rocket", "Rocket", 1, 0.5f, 0);
        rocket.AddComponent<Fire>();
        rocket.AddComponent<Rocket>();
        Particle(rocket);
        var shield = Shot("Shield", "Shield", 3, 3, 0);
        shield.AddComponent<Shield>().time_Destroy = 3;
        Particle(shield);
        // Engine.Prefab returns the root it detaches, so this one Select both removes the five
        // shots and their fx children from the scene and collects them.
        var weapons = new[] { fire, laze, mg, rocket, shield }.Select(Engine.Prefab).ToList();
        // Each species gets all weapons but one: Pter goes without fire and the others without the
        // laser. For T_rex the list is fire, MG, rocket and shield.
        dinos = new[] { "T_rex", "Tric", "Pter" }.Select(n => Dino(n, weapons.Where(w => w != (n == "Pter" ? fire : laze)).ToList(), bang)).ToArray();
        musicFight = Obj("Music_T_rex");
        musicFight.AddComponent<AudioSource>().clip = new AudioClip("Music_T_rex");
        musicFight.AddComponent<Music>();
        Engine.Prefab(musicFight);
        // Scenes are only registered here; the Step below is needed for the load to happen,
        // because Engine.Step builds a requested scene only at the end of a frame.
        Engine.Scene("MainMenu", MainMenu);
        Engine.Scene("Puzzle", PuzzleScene);
        Engine.Scene("Fight", FightScene);
        Application.LoadLevel("MainMenu");
        Engine.Step();
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        // The object is parented before the position is set, so x and y are relative to the
        // parent.
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static GameObject Box(GameObject go, float w, float h, float offsetX = 0)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(offsetX, 0);
        return go;
    }

    static void Particle(GameObject parent) => Obj("fx", parent.transform).AddComponent<ParticleSystem>();

    static GameObject Shot(string name, string tag, float w, float h, float offsetX)
    {
        var shot = Box(Obj(name, tag: tag), w, h, offsetX);
        shot.AddComponent<ID_Fight>();
        return shot;
    }

    static Button Btn(string name, Transform parent, bool active, Action click)
    {
        var b = Obj(name, parent, active: active).AddComponent<Button>();
        b.onClick.AddListener(click);
        return b;
    }

    static GameObject Dino(string species, List<GameObject> weapons, GameObject bang)
    {
        var d = Box(Obj(species), 2, 6);
        d.AddComponent<Rigidbody2D>();
        var body = Obj("body", d.transform).AddComponent<Animator>();
        var walk = Obj("walk", d.transform);
        walk.AddComponent<Animator>();
        var ws = walk.AddComponent<Walk_Sound>();
        ws._animator = body;
        // _run is not public, so it is set by reflection; a rename of that field makes GetField
        // return null and this line throw.
        typeof(Walk_Sound).GetField("_run", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ws, "Run");
        var wp = d.AddComponent<Weapons>();
        wp.posRocket = Obj("posRocket", d.transform, -1.5f, 0.5f).transform;
        wp.posMG = Obj("posMG", d.transform, -1.5f, 0).transform;
        wp.posFire = Obj("posFire", d.transform, -1.5f, 0.3f).transform;
        wp.posShield = Obj("posShield", d.transform).transform;
        wp.lstWeapons = weapons;
        // PlayerController, HP, AI and MoveAI start disabled, so Engine.Step neither starts nor
        // updates them until a script enables them.
        d.AddComponent<PlayerController>().enabled = false;
        var hp = d.AddComponent<HP>();
        hp.enabled = false;
        hp.eff_bang = bang;
        d.AddComponent<AI>().enabled = false;
        d.AddComponent<MoveAI>().enabled = false;
        var pm = d.AddComponent<PuzzleManager>();
        d.AddComponent<AutoStretchSprite>();
        var module = Obj("module", d.transform);
        foreach (var (name, at) in parts)
        {
            var part = Box(Obj(name, module.transform, at.x, at.y), 1, 1);
            part.AddComponent<SpriteRenderer>();
            part.AddComponent<Module>();
            // These references point into the prefab; Instantiate's clone remaps them to the
            // copy's own parts, so each spawned dinosaur's list holds its own parts.
            pm.lstPuzzle_Display.Add(part);
        }
        return Engine.Prefab(d);
    }

    static void MainMenu()
    {
        // The sound object is a root tagged Music; Music_Menu is its child, so it survives scene
        // loads together with it once SoundManager.Start keeps the root.
        var sound = Obj("SoundManager", tag: "Music");
        sound.AddComponent<AudioSource>();
        var sm = sound.AddComponent<SoundManager>();
        sm.arrSound = sounds.Select(n => new AudioClip(n)).ToArray();
        sm.clipShield = new AudioClip("shield hit");
        sm.clipShoot = new AudioClip("machine gun");
        sm.clipPuzzle = new AudioClip("piece placed");
        sm.music_T_rex = musicFight;
        var music = Obj("Music_Menu", sound.transform);
        music.AddComponent<AudioSource>().clip = new AudioClip("Music_Menu");
        music.AddComponent<Music>();
        // Choices sit at x = 4i − 4, that is −4, 0 and 4, with 2 by 2 boxes, so they never
        // overlap. Each is named after its species, which Select copies into nameCharacter.
        for (int i = 0; i < dinos.Length; i++) Box(Obj(dinos[i].name, null, 4 * i - 4), 2, 2).AddComponent<Select>();
        var like = Obj("like").AddComponent<rate_game>();
        var rate = Obj("rate").AddComponent<rate_game>();
        Btn("btnLike", null, true, like.Like);
        Btn("btnRate", null, true, rate.Rate);
        Obj("more").AddComponent<more>();
        Obj("close", Obj("www").transform).AddComponent<close_ads>();
    }

    static void PuzzleScene()
    {
        // Tagged MainCamera so that Camera.main, which Drag uses, finds it.
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        Obj("Character").AddComponent<Character>().arrCharacter = dinos;
        var mm = Obj("ModuleManager").AddComponent<ModuleManager>();
        mm.num_Step = 3;
        mm.Step_1 = groups[0].Length;
        mm.Step_2 = groups[1].Length;
        mm.Step_3 = groups[2].Length;
        mm.frame = Obj("frame", active: false);
        // Each group starts inactive with its pieces at x = 7 and y = 2 − 3j, so the first piece
        // is at y = 2 and the second at y = −1. The piece is the group's child j, so GetChild(j)
        // is the piece just made, and its Puzzle box sits on it.
        mm.arrGroup_Module = groups.Select((g, i) =>
        {
            var group = Obj("Group_" + i, mm.transform, active: false);
            for (int j = 0; j < g.Length; j++)
            {
                Obj("piece_" + g[j], group.transform, 7, 2 - 3 * j).AddComponent<Drag>();
                Box(Obj(g[j], group.transform.GetChild(j)), 1, 1).AddComponent<Puzzle>();
            }
            return group;
        }).ToArray();
        Btn("btnNext", Obj("Canvas").transform, false, mm.btnNext_Click);
    }

    static void FightScene()
    {
        var fc = Obj("FireControlSystem").AddComponent<FireControlSystem>();
        var gco = Obj("GameController");
        var gc = gco.AddComponent<GameController>();
        gco.AddComponent<EnemyManager>().arrEnemy_Queue = dinos;
        var canvas = Obj("Canvas").transform;
        var battle = Obj("Battle", canvas).transform;
        // The order sets each notification's index in arrNotification, and all start hidden.
        gc.arrNotification = new[] { "Fight", "YourTurn", "EnemyTurn", "Win", "Lose", "KO" }.Select(n => Obj(n, canvas, active: false)).ToArray();
        var sides = new[] { "Player", "Enemy" };
        // Index 0 is the player's side and index 1 the enemy's, both for the bars and for the
        // fills whose Image.fillAmount Screen prints.
        gc.arrBarHP = sides.Select(n => Obj("Bar_" + n, canvas)).ToArray();
        gc.arrHPMana = sides.Select((n, i) => { var fill = Obj(n + "_HP", gc.arrBarHP[i].transform); fill.AddComponent<Image>(); return fill; }).ToArray();
        gc.arena = Box(Obj("arena", null, 0, -1, false), 40, 10);
        gc.arena.AddComponent<Arena>();
        gc.BG = Obj("BG", active: false);
        // The training dummy is tagged Enemy at x = −8; the two Target boxes at x = −9 and 9 are
        // what AI.OnTriggerEnter2D reacts to.
        Box(Obj("target", null, -8, -1, tag: "Enemy"), 2, 8).AddComponent<Training>();
        Obj("training");
        Box(Obj("target_1", null, -9, -1, tag: "Target"), 1, 4);
        Box(Obj("target_2", null, 9, -1, tag: "Target"), 1, 4);
        var cam = Obj("Cam_2", Obj("CamManager").transform);
        cam.AddComponent<Camera>().enabled = false;
        cam.AddComponent<CameraFollow>().enabled = false;
        var attacks = new (string, Action)[] { ("btnFire", fc.Fire), ("btnMG", fc.MachineGun), ("btnShield", fc.Shield), ("btnRocket", fc.Rocket) };
        // The four attack buttons sit under Battle and get an Animator each; btnFight is added to
        // the list afterwards and has no Animator.
        fc.lstButton_Control = attacks.Select(a => Btn(a.Item1, battle, true, a.Item2).gameObject).ToList();
        fc.lstButton_Control.ForEach(b => b.AddComponent<Animator>());
        fc.lstButton_Control.Add(Btn("btnFight", canvas, false, fc.Fight).gameObject);
        Btn("btnNext", canvas, false, gc.btnNext_Click);
        Btn("btnMainMenu", canvas, false, gc.btnMainMenu_Click);
        var cd = Obj("CountDown_1", battle, active: false);
        cd.AddComponent<CountDown>();
        // Seven children named 0 to 6 under the countdown.
        for (int i = 0; i <= 6; i++) Obj(i.ToString(), cd.transform);
        var icons = Obj("IconsManager");
        icons.AddComponent<IconsManager>();
        foreach (var d in dinos) Obj(d.name, icons.transform, active: false);
    }

    /// <summary>Runs one typed command and returns what it said and the screen after it.</summary>
    public static string Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless: "drag  piece_Than 0 -2" still
        // gives four words.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string said;
        if (w.Length == 2 && w[0] == "tap") said = Tap(w[1]);
        else if (w.Length == 4 && w[0] == "drag" && float.TryParse(w[2], out var x) && float.TryParse(w[3], out var y)) said = Drag(w[1], x, y);
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out var s)) said = Wait(s);
        else return "commands: tap NAME | drag NAME X Y | wait SECONDS";
        return said + Screen();
    }

    static bool Tappable(Button b)
    {
        // A button counts as hidden when it or any ancestor has zero x or y scale; the loop ends
        // when the parent is null, which converts to false.
        for (var t = b.transform; t; t = t.parent)
            if (t.localScale.x == 0 || t.localScale.y == 0) return false;
        return b.enabled;
    }

    static string Tap(string name)
    {
        // Find sees only active objects, so anything inactive or in an inactive parent can't be
        // tapped.
        var go = GameObject.Find(name);
        var button = go ? go.GetComponent<Button>() : null;
        // Reads as no object, or a button that is hidden or disabled; an object without a Button
        // is always let through.
        if (!go || button && !Tappable(button)) return name + " can't be tapped now\n";
        // Runs in the input slot of one frame, after Starts and before Updates. A button fires its
        // onClick, and anything else gets OnMouseDown.
        Engine.Step(() => { if (button) button.onClick.Invoke(); else go.SendMessage("OnMouseDown"); });
        return "";
    }

    static string Drag(string name, float x, float y)
    {
        var go = GameObject.Find(name);
        if (!go) return name + " can't be dragged now\n";
        Vector3 from = go.transform.position, to = new Vector3(x, y, 0);
        // A drag takes seven frames: press at the start, five moves, then release. From (7, 2) to
        // (0, −2), the first move is to (7, 2) + (−7, −4)·0.2 = (5.6, 1.2).
        Engine.Step(() => { Input.mousePosition = from; go.SendMessage("OnMouseDown"); });
        for (int i = 1; i <= 5; i++)
            Engine.Step(() => { Input.mousePosition = from + (to - from) * (i / 5f); go.SendMessage("OnMouseDrag"); });
        Engine.Step(() => go.SendMessage("OnMouseUp"));
        return "";
    }

    static string Wait(float seconds)
    {
        // Frames are seconds / 0.02, rounded to even: "wait 1" steps 50 frames, "wait 0.03" steps
        // 2, and "wait 0.01" rounds 0.5 down to 0 and steps none.
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--) Engine.Step();
        return "";
    }

    /// <summary>The screen in a few lines; the sounds and addresses are those since the last call.</summary>
    public static string Screen()
    {
        var s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
        var player = GameObject.FindGameObjectWithTag("Player");
        // Tappable buttons plus every active behaviour with an OnMouseDown method of any access,
        // listed by object name, so a name can appear more than once.
        var taps = Object.FindObjectsOfType<Button>().Where(Tappable).Select(b => b.name)
            .Concat(Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null).Select(b => b.name));
        s.AppendLine("tap: " + string.Join(", ", taps));
        if (Application.loadedLevelName == "Puzzle")
        {
            s.AppendLine("pieces: " + string.Join(", ", Object.FindObjectsOfType<Drag>().Where(d => d.enabled).Select(d => d.name + " " + d.transform.position)));
            // A part counts as built once its sprite's alpha reaches 1, and as an outline
            // otherwise.
            if (player) s.AppendLine("parts: " + string.Join(", ", player.GetComponent<PuzzleManager>().lstPuzzle_Display.Select(p => p.name + " " + p.transform.position + (p.GetComponent<SpriteRenderer>().color.a >= 1 ? " built" : " outline"))));
        }
        if (Application.loadedLevelName == "Fight")
        {
            var gc = GameObject.Find("GameController").GetComponent<GameController>();
            s.AppendLine("shown: " + string.Join(", ", gc.arrNotification.Where(n => n.activeSelf).Select(n => n.name)));
            // When CountDown_1 is inactive Find returns null, so digit is null and no countdown is
            // printed.
            var digit = GameObject.Find("CountDown_1")?.GetComponent<CountDown>().lstNumbers.FirstOrDefault(n => n.activeSelf);
            s.AppendLine(string.Join(", ", gc.arrHPMana.Select(b => b.name + " " + b.GetComponent<Image>().fillAmount.ToString("0.00"))) + (digit ? ", countdown " + digit.name : ""));
        }
        if (AudioSource.played.Count > 0) s.AppendLine("sounds: " + string.Join(", ", AudioSource.played));
        if (Application.opened.Count > 0) s.AppendLine("opened: " + string.Join(", ", Application.opened));
        // Both records are cleared after printing, so each screen shows only what happened since
        // the previous call.
        AudioSource.played.Clear();
        Application.opened.Clear();
        // TrimEnd drops the final line break left by AppendLine.
        return s.ToString().TrimEnd();
    }
}

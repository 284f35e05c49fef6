// The start: plays a new player's first steps on the stand-in engine. Each scene's objects are
// built here in code, the frame loop runs, and a click is a call of the button's public method.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Adds each component in the order given; on a non-prefab object AddComponent passes each
    /// MonoBehaviour to Engine.Awake as it is added, so a script listed last finds the AudioSource,
    /// Button or Text listed before it.
    /// </summary>
    static GameObject Obj(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Host.Prefab is applied before any component is added; AddComponent skips Engine.Awake on an
    /// object marked isPrefab, so these scripts wait as templates and only the copies Instantiate
    /// makes are awakened.
    /// </summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Host.Prefab(new GameObject(name));
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Runs frames at 60 per second of the given time until the named scene is active: the default
    /// 10 seconds allows up to 600 frames, and none run if the scene is already active. The throw
    /// stops the walk before later steps build objects into the wrong scene.
    /// </summary>
    static void RunUntil(string scene, float seconds = 10)
    {
        for (int i = 0; i < seconds * 60 && SceneManager.GetActiveScene().name != scene; i++) Host.Frame();
        if (SceneManager.GetActiveScene().name != scene) throw new Exception("\"" + scene + "\" did not load");
    }

    static void Main()
    {
        // Each run starts as a new player.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "anima2d-example-" + Guid.NewGuid(), "prefs.json"));
        Host.sceneLoaded = name => Console.WriteLine("== scene \"" + name + "\"");
        Host.Clear("NCMBScene");
        Console.WriteLine("== scene \"NCMBScene\"");

        // 1. Name entry.
        GameObject entry = Obj("NameDecide", typeof(AudioSource), typeof(Button), typeof(NameDecideButton));
        var decide = entry.GetComponent<NameDecideButton>();
        decide.namefield = Obj("NameField", typeof(InputField)).GetComponent<InputField>();
        decide.decideButton = entry.GetComponent<Button>();
        Host.Frame();
        decide.namefield.text = "Mika";
        decide.DecideButton();
        RunUntil("OP");
        Console.WriteLine("name saved: " + PlayerPrefs.GetString("PLAYER_NAME"));

        // 2. The opening, skipped with a click.
        var op = Obj("OpManager", typeof(AudioSource), typeof(OpManager)).GetComponent<OpManager>();
        op.textbox = Obj("TextBox");
        op.text0 = Obj("Text0", typeof(Text));
        op.face = Obj("Face", typeof(SpriteRenderer));
        Host.Frame();
        // The centre of the 1920 x 1080 screen that Camera.ScreenToWorldPoint works in.
        Input.Click(new Vector3(960, 540));
        RunUntil("LanguageScene");

        // 3. Language.
        Obj("English", typeof(AudioSource), typeof(Button), typeof(LanguageButton)).GetComponent<LanguageButton>().Enbutton();
        RunUntil("SelectWay");
        Console.WriteLine("language: " + PlayerPrefs.GetString("LANGUAGE"));

        // 4. Magic class: thunder.
        var buttons = new[] { "FireButton", "IceButton", "ThunderButton", "BackButton", "DecideButton" }
            .Select(n => Obj(n, typeof(Button)).GetComponent<Button>()).ToArray();
        // WhatIs, name and about are made but wired to no field, so the scripts reach them only by
        // name; the chosen class is read back from name through GameObject.Find below.
        Obj("WhatIs", typeof(Image));
        Obj("name", typeof(Text));
        Obj("about", typeof(Text));
        var manager = Obj("SelectButtonManager", typeof(SelectButtonManager)).GetComponent<SelectButtonManager>();
        // The indexes follow the order of the names in the array: 0 fire, 1 ice, 2 thunder, 3
        // back, 4 decide.
        manager.firebutton = buttons[0]; manager.icebutton = buttons[1]; manager.thunderbutton = buttons[2];
        manager.backbutton = buttons[3]; manager.decidebutton = buttons[4];
        var select = Obj("SelectWay", typeof(AudioSource), typeof(SelectWayButton)).GetComponent<SelectWayButton>();
        Host.Frame();
        select.ThunderButton();
        Console.WriteLine("class: " + GameObject.Find("name").GetComponent<Text>().text + " (" + PlayerPrefs.GetString("MAGIC_ATTRIBUTE") + ")");
        Host.Run(1);
        select.DecideMagic();
        RunUntil("Title");

        // 5. Title: Start.
        Obj("TitleManager", typeof(TitleManager));
        var title = Obj("StartButton", typeof(AudioSource), typeof(Button), typeof(TitleButtonManager)).GetComponent<TitleButtonManager>();
        Host.Frame();
        title.StartButton();
        RunUntil("Start1");

        // 6. Stage intro.
        Obj("Stage1Start", typeof(Stage1Start));
        // No click here: Stage1Start must move on to Stage1 by itself within the default ten
        // seconds, or RunUntil throws.
        RunUntil("Stage1");

        // 7. Stage 1: the player meets one Enemy0 and attacks it with the on-screen button.
        BuildStage();
        Host.Run(1);
        var controller = GameObject.Find("Controller").GetComponent<Controller>();
        // Presses attack at most ten times, 0.8 seconds apart, and stops once Find's result
        // converts to false, which happens when it is null or destroyed; if the enemy falls after
        // the third press, the loop ends after 2.4 seconds.
        for (int i = 0; i < 10 && GameObject.Find("Enemy0"); i++)
        {
            controller.AttackButton();
            Host.Run(0.8f);
        }
        // A last tenth of a second lets a Destroy scheduled in the final frame take effect before
        // the results are read.
        Host.Run(0.1f);
        Console.WriteLine("enemy " + (GameObject.Find("Enemy0") ? "still stands" : "defeated"));
        Console.WriteLine("score: " + GameObject.Find("Score").GetComponent<Text>().text);
        Console.WriteLine("EXP: " + PlayerPrefs.GetInt("EXP") + ", HP gauge: " + GameObject.Find("HPGage").GetComponent<Image>().fillAmount);
    }

    static void BuildStage()
    {
        // Tagged MainCamera because Camera.main looks the camera up by that tag, and
        // Renderer.isVisible reports false without it.
        Obj("Main Camera", typeof(Camera), typeof(CameraController)).tag = "MainCamera";
        Obj("PlayerSetthings", typeof(PlayerSetthings)).GetComponent<PlayerSetthings>().ChainPrefab = Prefab("Chain");
        // Nine AudioSources are added before SoundManager, so they are in place when it is
        // awakened.
        Obj("SoundManager", Enumerable.Repeat(typeof(AudioSource), 9).Append(typeof(SoundManager)).ToArray());
        Obj("Arisa");

        // One Ohuda prefab serves all three magic slots below, and each of its particles is a
        // separate empty prefab.
        GameObject talisman = Prefab("Ohuda", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Ohuda));
        var ohuda = talisman.GetComponent<Ohuda>();
        ohuda.fireparticle = Prefab("FireParticle");
        ohuda.iceparticle = Prefab("IceParticle");
        ohuda.thunderparticle = Prefab("ThunderParticle");

        // Body, animator, audio and collider come before PlayerController, so they exist when it
        // is awakened.
        GameObject player = Obj("Player", typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D));
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0, 0);
        var pc = player.AddComponent<PlayerController>();
        pc.rigid2D = player.GetComponent<Rigidbody2D>();
        pc.animator = player.GetComponent<Animator>();
        pc.jumpforce = 8;
        pc.magicPrefab = new[] { talisman, talisman, talisman };
        pc.attackPrefab = new[] { Prefab("FireAttack"), Prefab("IceAttack"), Prefab("ThunderAttack") };
        pc.firearrow = Enumerable.Range(0, 8).Select(i => Prefab("FireArrow")).ToArray();
        pc.sparkingPrefab = Prefab("Sparking");
        pc.AttackButton = Obj("AttackButton", typeof(Button)).GetComponent<Button>();
        Obj("Controller", typeof(Controller));

        // The name must stay GameManager: Portion finds it with GameObject.Find to heal the
        // player.
        var gm = Obj("GameManager", typeof(AudioSource), typeof(GameManager)).GetComponent<GameManager>();
        gm.hpGage = Obj("HPGage", typeof(Image));
        gm.GageFrame = Obj("GageFrame", typeof(Image));
        gm.Damaged = Prefab("Damaged");
        gm.animator = pc.animator;
        gm.buttons = new[] { pc.AttackButton };
        gm.nowstage = 1;

        var score = Obj("ScoreManager", typeof(AudioSource), typeof(ScoreManager)).GetComponent<ScoreManager>();
        // Named Score because Main reads the score text back from it with GameObject.Find.
        score.gamescore = Obj("Score", typeof(Text));
        score.gametimer = Obj("Timer", typeof(Text));
        var exp = Obj("EXPManager", typeof(AudioSource), typeof(Slider), typeof(EXPManager)).GetComponent<EXPManager>();
        exp.LEVEL = Obj("Level", typeof(Text));
        exp.effect = Prefab("LevelUpEffect");

        // The name Enemy0 is what the attack loop in Main looks for to tell whether the enemy
        // still stands; it is placed six units right of the player.
        GameObject enemy = Obj("Enemy0", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D));
        enemy.tag = "Enemy";
        enemy.transform.position = new Vector3(6, 0, 0);
        // The Canvas is parented to the enemy and the Slider to the Canvas before Enemy0 is added,
        // so the hierarchy exists when Enemy0 is awakened.
        GameObject canvas = Obj("Canvas", typeof(Canvas));
        canvas.transform.parent = enemy.transform;
        Obj("Slider", typeof(Slider)).transform.parent = canvas.transform;
        var e0 = enemy.AddComponent<Enemy0>();
        e0.canvas = canvas.GetComponent<Canvas>();
        e0.animator = enemy.GetComponent<Animator>();
        e0.HitF = e0.HitI = e0.HitT = Prefab("Hit");
        e0.Killed = Prefab("Killed");
    }
}

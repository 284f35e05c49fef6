using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stage built the way its scene holds it: the player with its prefabs, GameManager,
/// PlayerSetthings, ScoreManager, EXPManager, "Arisa", SoundManager, BGMController and the camera.
/// The tests add enemies, bosses and stage objects to it.
/// </summary>
public class Stage
{
    public GameObject player, gameManagerObject, camera;
    public PlayerController controller;
    public GameManager gameManager;
    public PlayerSetthings settings;
    public ScoreManager score;
    public EXPManager exp;
    public Controller buttons;
    public AudioSource[] sounds, bgm;

    public static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Host.Prefab(new GameObject(name));
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>Builds the stage; nowstage is GameManager's stage number, bossmode ScoreManager's.</summary>
    public static Stage Build(int nowstage = 1, int bossmode = 0)
    {
        var s = new Stage();
        s.camera = SceneTest.Make("Main Camera", typeof(Camera), typeof(CameraController));
        s.camera.tag = "MainCamera";
        s.settings = SceneTest.Make("PlayerSetthings", typeof(PlayerSetthings)).GetComponent<PlayerSetthings>();
        s.settings.ChainPrefab = Prefab("Chain", typeof(CircleCollider2D));
        s.settings.ChainPrefab.tag = "chaining";
        GameObject sm = SceneTest.Make("SoundManager", Enumerable.Repeat(typeof(AudioSource), 9).Append(typeof(SoundManager)).ToArray());
        s.sounds = sm.GetComponents<AudioSource>();
        GameObject bgm = SceneTest.Make("BGMController", typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(BGMController));
        s.bgm = bgm.GetComponents<AudioSource>();
        SceneTest.Make("Arisa");

        GameObject talisman = Prefab("Ohuda", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Ohuda));
        var ohuda = talisman.GetComponent<Ohuda>();
        ohuda.fireparticle = Prefab("FireParticle");
        ohuda.iceparticle = Prefab("IceParticle");
        ohuda.thunderparticle = Prefab("ThunderParticle");

        s.player = SceneTest.Make("Player", typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D));
        s.player.tag = "Player";
        s.controller = s.player.AddComponent<PlayerController>();
        s.controller.rigid2D = s.player.GetComponent<Rigidbody2D>();
        s.controller.animator = s.player.GetComponent<Animator>();
        s.controller.jumpforce = 8;
        s.controller.magicPrefab = new[] { talisman, talisman, talisman };
        s.controller.attackPrefab = new[] { Prefab("FireAttack"), Prefab("IceAttack"), Prefab("ThunderAttack") };
        s.controller.firearrow = Enumerable.Range(0, 8).Select(i => Prefab("FireArrow" + i)).ToArray();
        s.controller.sparkingPrefab = Prefab("SparkingBlast");
        s.controller.AttackButton = SceneTest.Make("AttackButton", typeof(Button)).GetComponent<Button>();
        s.buttons = SceneTest.Make("Controller", typeof(Controller)).GetComponent<Controller>();

        s.gameManagerObject = SceneTest.Make("GameManager", typeof(AudioSource), typeof(GameManager));
        s.gameManager = s.gameManagerObject.GetComponent<GameManager>();
        s.gameManager.hpGage = SceneTest.Make("HPGage", typeof(Image));
        s.gameManager.GageFrame = SceneTest.Make("GageFrame", typeof(Image));
        s.gameManager.Damaged = Prefab("Damaged");
        s.gameManager.BloodPrefab = Prefab("Blood");
        s.gameManager.ScapeGoatPrefab = Prefab("ScapeGoat");
        s.gameManager.ScapeGroundPrefab = Prefab("ScapeGround");
        s.gameManager.ClearText = SceneTest.Make("ClearText", typeof(Text));
        s.gameManager.ClearWarpPrefab = Prefab("ClearWarp");
        s.gameManager.ClearWindPrefab = Prefab("ClearWind");
        s.gameManager.animator = s.controller.animator;
        s.gameManager.buttons = new[] { s.controller.AttackButton, SceneTest.Make("JumpButton", typeof(Button)).GetComponent<Button>() };
        s.gameManager.nowstage = nowstage;

        s.score = SceneTest.Make("ScoreManager", typeof(AudioSource), typeof(ScoreManager)).GetComponent<ScoreManager>();
        s.score.gamescore = SceneTest.Make("Score", typeof(Text));
        s.score.gametimer = SceneTest.Make("Timer", typeof(Text));
        s.score.bossmode = bossmode;
        s.exp = SceneTest.Make("EXPManager", typeof(AudioSource), typeof(Slider), typeof(EXPManager)).GetComponent<EXPManager>();
        s.exp.LEVEL = SceneTest.Make("Level", typeof(Text));
        s.exp.effect = Prefab("LevelUpEffect");
        return s;
    }

    /// <summary>
    /// An enemy or boss as its prefab would be: T with a SpriteRenderer, Animator, AudioSource and
    /// BoxCollider2D, tagged "Enemy", and a child Canvas holding a child "Slider". Its unset prefab
    /// fields are filled by Fill.
    /// </summary>
    public static T Enemy<T>(Vector3 position, string name = null) where T : MonoBehaviour
    {
        GameObject go = SceneTest.Make(name ?? typeof(T).Name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D));
        go.tag = "Enemy";
        go.transform.position = position;
        GameObject canvas = SceneTest.Make("Canvas", typeof(Canvas));
        canvas.transform.parent = go.transform;
        SceneTest.Make("Slider", typeof(Slider)).transform.parent = canvas.transform;
        T enemy = go.AddComponent<T>();
        Fill(enemy);
        return enemy;
    }

    /// <summary>
    /// Sets the script's unset inspector fields: GameObjects (and arrays of 8) to blank prefabs
    /// named for the field, Canvas and Animator to those on its object, Sprites and AudioClips to
    /// blank assets.
    /// </summary>
    public static void Fill(MonoBehaviour mb)
    {
        for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(mb) != null) continue;
                object v = f.FieldType == typeof(GameObject) ? Prefab(f.Name)
                    : f.FieldType == typeof(GameObject[]) ? Enumerable.Range(0, 8).Select(i => Prefab(f.Name + i)).ToArray()
                    : f.FieldType == typeof(Canvas) ? mb.transform.Cast<Transform>().Select(c => c.GetComponent<Canvas>()).FirstOrDefault(c => c != null)
                    : f.FieldType == typeof(Animator) ? mb.GetComponent<Animator>()
                    : f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip) ? Activator.CreateInstance(f.FieldType)
                    : null;
                if (v != null) f.SetValue(mb, v);
            }
    }

    /// <summary>How many live scene objects have the name.</summary>
    public static int Count(string name)
    {
        var found = new System.Collections.Generic.List<GameObject>();
        for (GameObject go; (go = GameObject.Find(name)) != null; found.Add(go)) go.name += "#";
        foreach (GameObject go in found) go.name = name;
        return found.Count;
    }

    /// <summary>A spell as the game sends it: an object with the element's tag and a collider at the position.</summary>
    public static GameObject Spell(string tag, Vector3 position)
    {
        GameObject go = SceneTest.Make(tag + "Spell", typeof(CircleCollider2D));
        go.tag = tag;
        go.transform.position = position;
        return go;
    }
}

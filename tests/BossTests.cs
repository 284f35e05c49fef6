using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : SceneTest
{
    Stage s;
    Button[] controls;

    // A boss of stage n in its stage, with five on-screen controls; contact does 0.25 of the player's 1 hp.
    T Boss<T>(int n, Vector3 at, float hp) where T : MonoBehaviour
    {
        s = Stage.Build(n);
        s.controller.rigid2D.mass = 1e6f; // the stand-in has no gravity or floor: knock-back would carry the player away
        T b = Stage.Enemy<T>(at);
        dynamic d = b;
        if (b is Boss3) d.attackprefab = Stage.Prefab("attackprefab", typeof(Rigidbody2D)); // thrown with AddForce
        if (b is Boss3 || b is Boss4) d.attackprefab2 = Stage.Prefab("attackprefab2", typeof(Rigidbody2D));
        d.hp = hp; d.attackdamage = 0.25f;
        if (!(b is Boss1second)) d.controlbutton = controls = Enumerable.Range(0, 5).Select(i => new GameObject("Control" + i).AddComponent<Button>()).ToArray();
        return b;
    }

    // An attack prefab of the boss: T with its canvas and slider (as Stage.Enemy builds it) and a Rigidbody2D.
    static GameObject Thrown<T>(string name) where T : MonoBehaviour
    {
        dynamic a = Stage.Enemy<T>(Vector3.zero, name);
        a.attackdamage = 0.1f; a.hp = 1f;
        a.gameObject.AddComponent<Rigidbody2D>();
        return Host.Prefab(a.gameObject);
    }

    static Slider Bar(Component b) => b.transform.Cast<Transform>().First().Cast<Transform>().First().GetComponent<Slider>();
    float Life => s.gameManager.hpGage.GetComponent<Image>().fillAmount;
    static int Exp => PlayerPrefs.GetInt("EXP");
    static GameObject Clone(string name) => GameObject.Find(name + "(Clone)");

    // A spell of the tag on the object for one frame, then time for the damage window to reopen.
    static void Hit(string tag, Component b)
    {
        GameObject spell = Stage.Spell(tag, b.transform.position);
        Host.Frame();
        Object.Destroy(spell);
        Host.Run(0.1f);
    }

    // The player stays on the object for two frames (contact damage comes with OnTriggerStay2D); the gauge shows it the next.
    void Touch(Component b)
    {
        Vector3 was = s.player.transform.position;
        for (int i = 0; i < 2; i++) { s.player.transform.position = b.transform.position; Host.Frame(); }
        s.player.transform.position = was;
        Host.Frame();
    }

    // Seeds Random so that the cycle's next Random.Range(0, n) gives pick.
    static void Pick(int n, int pick)
    {
        int k = 0;
        do Random.InitState(++k); while (Random.Range(0, n) != pick);
        Random.InitState(k);
    }

    // The clear: boss-kill music, player untagged, controls off screen; KillBoss warps after sec and loads scene 3 s later.
    void Clears(float sec, string scene)
    {
        Host.Frame();
        Assert.True(s.bgm[2].isPlaying);
        Assert.Equal("none", s.player.tag);
        Assert.All(controls, c => Assert.Equal(new Vector3(-100, -100, 0), c.transform.position));
        Host.Run(sec);
        Assert.NotNull(Clone("ClearWarp"));
        Assert.True(s.player.transform.position.y > 9000);
        Host.Run(2.75f); // the kill was 0.12 s before this call
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void Boss1secondAttacksDashesTakesHitsAndSpawnsItsSecondForm()
    {
        var b = Boss<Boss1second>(1, new Vector3(6, 0, 0), 4);
        b.moveforce = 0;
        Host.Run(3.05f);
        Assert.NotNull(Clone("attackprefab"));
        Assert.NotNull(Clone("attackprefab2"));
        Host.Run(0.3f);
        Assert.Null(Clone("attackprefab"));
        Host.Run(9.7f); // the dash, 11 s to 13 s, sweeps over the player
        Assert.True(b.transform.position.x < -10 && b.transform.position.y == -1);
        Assert.Equal(0.75f, Life, 3);
        Hit("fire", b); Assert.Equal(3.25f, Bar(b).value, 3);
        Hit("ice", b); Assert.Equal(1.75f, Bar(b).value, 3);
        Vector3 at = b.transform.position;
        Hit("thunder", b);
        Assert.False(b);
        foreach (string e in new[] { "bakuhatuPrefab", "bakuhatuPrefab2", "bakuhatuPrefab3" }) Assert.NotNull(Clone(e));
        Assert.Equal(at + new Vector3(5, 5, 0), Clone("boss2second").transform.position);
    }

    [Fact]
    public void Boss3ThrowsVanishesReappearsTakesHitsThroughItsAttacksAndClearsToStart4()
    {
        var b = Boss<Boss3>(3, new Vector3(4, 0, 0), 10);
        b.attackprefab = Thrown<Boss3attack>("attackprefab");
        b.attackprefab2 = Thrown<Boss3attack2>("attackprefab2");
        Host.Run(0.05f); // the cycle opens with num 0: a throw, and the boss leaves 100 up
        Assert.Equal(100, b.transform.position.y);
        var thrown = Clone("attackprefab").GetComponent<Boss3attack>();
        Hit("fire", thrown); Hit("ice", thrown); // passed on to Boss3: half and double the magic damage
        Assert.Equal(6.25f, b.hp, 3);
        Assert.Equal(1, Bar(thrown).value);
        Touch(thrown);
        Assert.Equal(0.9f, Life, 3);
        Host.Run(4.0f);
        Vector3 born = Clone("bornprefab").transform.position;
        Assert.Equal(-3.3f, born.y);
        Host.Run(1.0f);
        Assert.Equal(born, b.transform.position);
        Pick(3, 1);
        Host.Run(1.0f);
        Assert.Equal(born.y + 100, b.transform.position.y);
        Hit("thunder", Clone("attackprefab2").GetComponent<Boss3attack2>());
        Assert.Equal(4.75f, b.hp, 3);
        Host.Run(5.0f);
        Assert.Equal(-3.3f, b.transform.position.y);
        Touch(b);
        Assert.Equal(0.65f, Life, 3);
        Hit("fire", b); Assert.Equal(3.75f, Bar(b).value, 3);
        Hit("ice", b); Assert.Equal(2.25f, Bar(b).value, 3);
        Hit("thunder", b);
        Assert.False(b);
        Clears(8, "Start4");
    }

    [Fact]
    public void Boss4ChargesItsLaserVanishesReappearsTakesOnePointAHitAndClearsToStart5()
    {
        var b = Boss<Boss4>(4, new Vector3(4, 0, 0), 3);
        b.exp = 100;
        b.attackprefab = Stage.Prefab("attackprefab", typeof(BoxCollider2D), typeof(Boss4attack)); // the laser, a beam 8 high
        b.attackprefab.GetComponent<BoxCollider2D>().size = new Vector2(1, 8);
        b.attackprefab.GetComponent<Boss4attack>().attackdamage = 0.1f;
        Host.Frame(); // the cycle opens with num 0: the charge, above the arena's centre
        Assert.Equal(new Vector3(0, 3, 0), b.transform.position);
        Assert.True(b.animator.GetBool("laser"));
        Assert.NotNull(Clone("chargeprefab"));
        Hit("fire", b); Assert.Equal(2, Bar(b).value);
        Hit("ice", b); Assert.Equal(1, Bar(b).value);
        Host.Run(2.85f); // two hits leave the charge: the laser fires 3 s after it began, down onto the player
        Assert.Equal(new Vector3(0, 2, 0), Clone("attackprefab").transform.position);
        Assert.Equal(0.9f, Life, 3);
        s.player.transform.position = new Vector3(-8, 0, 0);
        Pick(3, 1);
        Host.Run(4.0f); // at 5 s the boss lands at bornposition, at 7 s it throws and leaves 100 up
        Assert.NotNull(Clone("attackprefab2"));
        Assert.Equal(100, b.transform.position.y);
        Host.Run(5.0f);
        Vector3 born = Clone("bornprefab").transform.position;
        Host.Run(2.0f);
        Assert.Equal(born, b.transform.position);
        Touch(b);
        Assert.Equal(0.65f, Life, 3);
        Hit("thunder", b);
        Assert.False(b);
        Assert.Equal(100, Exp); // the hit's kill only, not Update's too
        Clears(5, "Start5");
        // hp lost through Hplose: Update's kill clears the stage too.
        Host.Clear("Test");
        b = Boss<Boss4>(4, new Vector3(4, 0, 0), 3);
        Host.Frame();
        b.Hplose(3);
        Host.Run(0.1f);
        Assert.False(b);
        Clears(5, "Start5");
    }

    // The boss-5 stage: its camera scrolls with Boss5Camera rather than following the player.
    Boss5 Boss5At(Vector3 at, float hp)
    {
        var b = Boss<Boss5>(5, at, hp);
        s.camera.GetComponent<CameraController>().enabled = false;
        s.camera.AddComponent<Boss5Camera>().transform.position = new Vector3(0, 0, -10);
        b.maincamera = s.camera;
        return b;
    }

    [Fact]
    public void Boss5CirclesFiresHomingShotsDriftsWithTheCameraAndClearsToStart6()
    {
        var b = Boss5At(new Vector3(1, 0, 0), 4);
        b.attack1 = Stage.Prefab("attack1", typeof(CircleCollider2D), typeof(Boss5attack1));
        b.attack1.GetComponent<Boss5attack1>().attackdamage = 0.1f;
        Host.Run(0.05f);
        Assert.Equal(0.75f, Life, 3);
        s.player.transform.position = new Vector3(-6, 0, 0);
        Host.Run(3.85f); // circling
        Assert.True(b.transform.position.y > 4);
        s.player.transform.position = Vector3.zero; // where "Arisa" is
        Pick(10, 0);
        Host.Run(0.7f); // the 4 s roll gives 0: two shots each 0.5 s, six times
        Vector3 boss = b.transform.position, cam = s.camera.transform.position;
        Assert.NotNull(Clone("attack1"));
        Host.Run(0.5f);
        Assert.Equal(0.65f, Life, 3);
        Assert.Equal(boss.x - cam.x, b.transform.position.x - s.camera.transform.position.x, 3);
        Assert.Equal(cam.x + 0.3f, s.camera.transform.position.x, 3);
        s.player.transform.position = new Vector3(-3, 0, 0);
        Hit("fire", b); Assert.Equal(2.5f, Bar(b).value, 3);
        Hit("ice", b); Assert.Equal(1, Bar(b).value, 3);
        Host.Run(1f);
        Touch(b);
        Assert.Equal(0.4f, Life, 3);
        Hit("thunder", b);
        Assert.False(b);
        Clears(8, "Start6");
    }

    [Fact]
    public void TheCycleActsOnItsPick()
    {
        // Boss3 and Boss4, pick 2: the summon (and Boss4's attack animation), staying in place.
        var b3 = Boss<Boss3>(3, new Vector3(4, 0, 0), 10);
        Host.Run(5.5f);
        Vector3 at = b3.transform.position;
        Pick(3, 2);
        Host.Run(0.6f);
        Assert.Equal(at, Clone("attackprefab3").transform.position);
        Assert.Equal(at, b3.transform.position);
        Host.Clear("Test");
        var b4 = Boss<Boss4>(4, new Vector3(4, 0, 0), 10);
        s.player.transform.position = new Vector3(-8, 0, 0); // off the landing point (0, 0)
        Host.Run(6.5f);
        Pick(3, 2);
        Host.Run(0.6f);
        Assert.True(b4.animator.GetBool("attack"));
        Assert.Equal(Vector3.zero, Clone("attackprefab3").transform.position);
        Assert.Equal(Vector3.zero, b4.transform.position);
        // Boss4, pick 0: three hits during the charge call the laser off.
        Host.Clear("Test");
        b4 = Boss<Boss4>(4, new Vector3(4, 0, 0), 10);
        Host.Frame();
        Hit("fire", b4); Hit("ice", b4); Hit("thunder", b4);
        Host.Run(3f);
        Assert.Null(Clone("attackprefab"));
        // Boss5: 1 charges (effect1) then blasts attack2 every frame; 5 to 9 blast without the charge;
        // 2 heads for the camera (at z -10), 3 for the player; both sound.
        foreach (int pick in new[] { 1, 5, 2, 3 })
        {
            Host.Clear("Test");
            var b5 = Boss5At(new Vector3(3, 0, 0), 10);
            s.player.transform.position = new Vector3(-6, 0, 0);
            Host.Run(3.9f);
            Pick(10, pick);
            Host.Run(0.2f);
            Assert.Equal(pick == 1, Clone("effect1") != null);
            Assert.Equal(pick is 2 or 3, b5.GetComponent<AudioSource>().isPlaying);
            Assert.Equal(pick == 2, b5.transform.position.z < 0);
            Host.Run(2f);
            Assert.Equal(pick is 1 or 5, Clone("attack2") != null);
        }
    }

    [Fact]
    public void APoisonedBossDiesOnceAndAPoisonDeathBringsTheSecondForm()
    {
        PlayerPrefs.SetFloat("POISON", 400); // 0.1 hp a frame; ice does 1.5, thunder 3
        var b1 = Boss<Boss1second>(1, new Vector3(6, 0, 0), 2);
        b1.moveforce = 0;
        Hit("ice", b1);
        Assert.False(b1);
        Assert.NotNull(Clone("boss2second"));
        Host.Clear("Test");
        b1 = Boss<Boss1second>(1, new Vector3(6, 0, 0), 4);
        b1.moveforce = 0; b1.exp = 100;
        Hit("ice", b1); Hit("thunder", b1);
        Assert.False(b1);
        Assert.Equal(1, Stage.Count("boss2second(Clone)"));
        Assert.Equal(100, Exp);
        Host.Clear("Test");
        var b3 = Boss<Boss3>(3, new Vector3(4, 0, 0), 4);
        b3.exp = 100;
        Hit("ice", b3); Hit("thunder", b3);
        Assert.False(b3);
        Assert.Equal(200, Exp);
        // hp taken to zero through its attacks (Hplose) is finished by the next poison tick
        b3 = Boss<Boss3>(3, new Vector3(4, 0, 0), 4);
        Hit("ice", b3);
        Host.Run(0.1f);
        b3.Hplose(10);
        Host.Frame();
        Assert.False(b3);
    }

    [Fact]
    public void ExplosionsLandingTogetherHitOnce()
    {
        PlayerPrefs.SetFloat("EXPLODE", 3); // one explosion kills each: Boss1second takes 1.5, Boss3 2, Boss4 1, Boss5 3
        Vector3 at = new Vector3(4, 0, 0);
        foreach (var make in new System.Func<MonoBehaviour>[]
            { () => Boss<Boss1second>(1, at, 1.5f), () => Boss<Boss3>(3, at, 2), () => Boss<Boss4>(4, at, 1), () => Boss5At(at, 3) })
        {
            Host.Clear("Test");
            PlayerPrefs.SetInt("EXP", 0);
            MonoBehaviour b = make();
            ((dynamic)b).exp = 100;
            Stage.Spell("fireexplosion", at);
            Stage.Spell("fireexplosion", at);
            Host.Frame();
            Assert.False(b);
            Assert.Equal(100, Exp);
            Assert.Equal(b is Boss1second ? 1 : 0, Stage.Count("boss2second(Clone)"));
        }
    }

    [Fact]
    public void LuckCutsEachTouchNotTheStoredContactDamage()
    {
        PlayerPrefs.SetFloat("LUCK", 10); // every touch takes 80% of 0.25
        Vector3 at = new Vector3(4, 0, 0);
        foreach (var make in new System.Func<MonoBehaviour>[]
            {
                () => Boss<Boss3attack>(3, at, 1), () => Boss<Boss3attack2>(3, at, 1), () => Boss5At(new Vector3(6, 0, 0), 10),
                () =>
                {
                    s = Stage.Build(5);
                    s.controller.rigid2D.mass = 1e6f;
                    GameObject.Find("Arisa").transform.position = at; // the shot homes on "Arisa", so it stays put
                    var shot = Stage.Enemy<Boss5attack1>(at);
                    shot.attackdamage = 0.25f;
                    return shot;
                },
            })
        {
            Host.Clear("Test");
            MonoBehaviour m = make();
            Touch(m);
            Host.Run(1.1f); // past the player's invincibility
            Touch(m);
            Assert.Equal(0.6f, Life, 3);
        }
    }

    [Theory, InlineData(3), InlineData(4), InlineData(5)]
    public void ABossKilledAfterThePlayerDiedDoesNotClearTheStage(int n)
    {
        MonoBehaviour b = n == 3 ? Boss<Boss3>(n, Vector3.zero, 1) : n == 4 ? Boss<Boss4>(n, Vector3.zero, 1) : Boss5At(Vector3.zero, 1);
        s.player.transform.position = new Vector3(0, -20, 0); // a fall: GameManager drains life to 0
        Host.Run(0.5f);
        Assert.True(s.bgm[1].isPlaying);
        Hit("thunder", b);
        Assert.False(b);
        Assert.False(s.bgm[2].isPlaying);
        Assert.Equal(Vector3.zero, controls[0].transform.position);
        Host.Run(4f);
        Assert.Equal("Start" + n, Scene); // the stage restarts
    }

    [Theory, InlineData("Start2"), InlineData("Start3")] // Start4 to Start6: the boss tests
    public void KillBossLoadsTheSceneItNames(string scene)
    {
        GameManager gm = Stage.Build().gameManager;
        Host.Frame();
        gm.KillBoss(1, scene);
        Host.Run(3.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal(scene, Scene);
    }
}

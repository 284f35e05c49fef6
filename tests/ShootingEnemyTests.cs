/*
 * Tests for the shooting enemies and their attacks, run in the frame loop on a stage built in the
 * constructor with PLAYER_HP 10. Enemy places an enemy, sets its public hp and exp fields by
 * reflection and keeps its Slider in bar; Touch, Hit and Killed then check the life gauge, the
 * knock-back side, the spell and the score. With 10 hp, each touch of damage d takes d/10 off the
 * gauge, so 1.5 takes 1 to 0.85. Prefs set in a test reach the game only through
 * s.settings.StatusUpdate, which is why each change of LUCK, SPARKING, POISON or EXPLODE is
 * followed by that call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The enemies that shoot at the player, Fearmist, Deadstump, DeathScythe, IcePhoenix and BeamBorn, on a stage (PLAYER_HP 10, magic 1.5).</summary>
public class ShootingEnemyTests : SceneTest
{
    readonly Stage s;

    public ShootingEnemyTests()
    {
        // The base constructor runs first and clears the prefs, so this value is set after that
        // and before Stage.Build.
        PlayerPrefs.SetFloat("PLAYER_HP", 10);
        s = Stage.Build();
    }

    /// <summary>
    /// Each call to Enemy finds this again, so with several enemies it holds whichever Slider Find
    /// returned last.
    /// </summary>
    Slider bar;

    /// <summary>The enemy as its prefab, with hp and exp; bar is its Slider.</summary>
    T Enemy<T>(float x, float y, float hp, int exp) where T : MonoBehaviour
    {
        var e = Stage.Enemy<T>(new Vector3(x, y, 0));
        bar = GameObject.Find("Slider").GetComponent<Slider>();
        // GetField finds only a public field of that exact name; for a T without one it returns
        // null and SetValue throws.
        typeof(T).GetField("hp").SetValue(e, hp);
        typeof(T).GetField("exp").SetValue(e, exp);
        return e;
    }

    /// <summary>Puts the player dx from c for a few frames: the gauge shows life, the knock-back goes to the player's side.</summary>
    void Touch(Component c, float dx, float life)
    {
        s.player.transform.position = c.transform.position + new Vector3(dx, 0, 0);
        Host.Run(0.05f);
        Assert.Equal(life, s.gameManager.hpGage.GetComponent<Image>().fillAmount, 3);
        // The knock-back pushes the player away from c: dx -1.5 puts the player on the left, so x
        // velocity must be negative.
        Assert.Equal(Math.Sign(dx), Math.Sign(s.player.GetComponent<Rigidbody2D>().velocity.x));
    }

    /// <summary>A spell of the tag on c for one frame; returns the spell.</summary>
    static GameObject Hit(string tag, Component c)
    {
        // The returned spell tests false once it is destroyed; in these tests that happens after
        // the first hit, while a second hit inside 0.1 s leaves it alive and the Slider unchanged.
        GameObject spell = Stage.Spell(tag, c.transform.position);
        Host.Frame();
        return spell;
    }

    /// <summary>The enemy is gone with its kill effect, score and EXP, and the kill sound plays next frame.</summary>
    void Killed(Component e, int exp, int sound)
    {
        Assert.False(e);
        Assert.Equal(0, bar.value);
        Assert.NotNull(GameObject.Find("Killed(Clone)"));
        Assert.Equal(exp, PlayerPrefs.GetInt("EXP"));
        // The score is EXP over 100 with integer division, so 300 gives 3.
        Assert.Equal(exp / 100, PlayerPrefs.GetInt("NOWSCORE"));
        Host.Frame();
        // The index is the kill sound of the finishing element, as these tests use it: fire 2, ice
        // 3, thunder 4.
        Assert.Equal(1, s.sounds[sound].playCount);
    }

    [Fact]
    public void FearmistDriftsShootsEverySixSecondsAndDies()
    {
        Make("voicemanager");
        var e = Enemy<Fearmist>(6, 1, 3, 300);
        Host.Frame();
        // One frame of drift moves it 0.005 left and 0.01 down.
        Assert.Equal(5.995f, e.transform.position.x, 4);
        Assert.Equal(0.99f, e.transform.position.y, 4);
        Host.Run(5.9f);
        Assert.Null(GameObject.Find("attackPrefab0(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("attackPrefab0(Clone)"));
        Assert.True(e.animator.GetBool("attack"));

        Touch(e, -1.5f, 0.85f);
        Assert.False(Hit("fire", e));
        Assert.Equal(1.5f, bar.value);
        Assert.True(Hit("fire", e));
        Assert.Equal(1.5f, bar.value);
        Host.Run(0.1f);
        Hit("fire", e);
        Killed(e, 300, 2);
    }

    [Fact]
    public void DeadstumpShootsASpiralEveryThreeSecondsThatHurtsAndDies()
    {
        var e = Enemy<Deadstump>(12, 0, 3, 400);
        e.attackPrefab[0] = Stage.Prefab("Spiral", typeof(CircleCollider2D), typeof(Deadstump_attack));
        e.attackPrefab[0].GetComponent<CircleCollider2D>().radius = 1;
        e.attackPrefab[0].GetComponent<Deadstump_attack>().attackdamage = 1;
        Host.Frame();
        Assert.Equal(new Vector2(11.98f, 0.01f), (Vector2)e.transform.position);
        Host.Run(2.9f);
        Assert.Null(GameObject.Find("Spiral(Clone)"));
        Host.Run(0.6f);
        GameObject spiral = GameObject.Find("Spiral(Clone)");
        Assert.True(e.animator.GetBool("deadstump_attack"));
        // Its attack lifts the stump far above the ground line it was put on.
        Assert.True(e.transform.position.y > 9);

        // The spiral's attackdamage of 1 takes the gauge from 1 to 0.9.
        Touch(spiral.transform, -0.6f, 0.9f);
        // A second passes so that the touch on the stump itself counts, taking 1.5 more to 0.75.
        Host.Run(1);
        Touch(e, 1.5f, 0.75f);
        // Fire takes 1.5 of 3; after the 0.1 s window the ice hit finishes the 1.5 left.
        Assert.False(Hit("fire", e));
        Assert.Equal(1.5f, bar.value);
        Assert.True(Hit("fire", e));
        Host.Run(0.1f);
        Hit("ice", e);
        Killed(e, 400, 3);

        // At 60 and at 30 frames a second alike, half a turn takes the spiral 4.8 from where it was made.
        foreach (float rate in new[] { 1f, 2f })
        {
            // With timeScale 2, each frame covers twice the game time, so the loop runs half as
            // many frames before π/5 s pass.
            Time.timeScale = rate;
            Transform t = UnityEngine.Object.Instantiate(e.attackPrefab[0], new Vector3(0, 50, 0), Quaternion.identity).transform;
            for (float end = Time.time + (float)Math.PI / 5; Time.time < end; ) Host.Frame();
            Assert.InRange(Vector3.Distance(t.position, new Vector3(0, 50, 0)), 4.6f, 5);
        }
    }

    [Fact]
    public void DeathScytheThrowsABladeEveryTwoSecondsTakesAThirdLessAndDies()
    {
        var e = Enemy<DeathScythe>(5, 0, 2, 500);
        // With moveforcex 0.03 the first frame moves it 0.01 left, as the assert shows.
        e.moveforcex = 0.03f;
        e.attackdamage = 1;
        e.attackPrefab[0] = Stage.Prefab("Blade", typeof(CircleCollider2D), typeof(DeathscytheAttack));
        e.attackPrefab[0].GetComponent<DeathscytheAttack>().attackdamage = 2;
        e.attackPrefab[0].GetComponent<CircleCollider2D>().radius = 2.5f;
        Host.Frame();
        Assert.Equal(4.99f, e.transform.position.x, 4);
        Host.Run(1.9f);
        Assert.Null(GameObject.Find("Blade(Clone)"));
        // The blade is made over the player, who is out of the scythe's reach, and hits at once.
        s.player.transform.position = e.transform.position - new Vector3(3, 0, 0);
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("Blade(Clone)"));
        // One blade hit of 2 takes the gauge from 1 to 0.8.
        Assert.Equal(0.8f, s.gameManager.hpGage.GetComponent<Image>().fillAmount, 3);
        Assert.True(s.player.GetComponent<Rigidbody2D>().velocity.x < 0);

        Host.Run(1);
        // The scythe's own attackdamage of 1 takes 0.1 more off.
        Touch(e, 1.5f, 0.7f);
        Assert.False(Hit("fire", e));
        // A third less: fire's 1.5 becomes 1, leaving 1 of 2, which thunder then ends.
        Assert.Equal(1, bar.value, 4);
        Assert.True(Hit("fire", e));
        Host.Run(0.1f);
        Hit("thunder", e);
        Killed(e, 500, 4);
    }

    [Fact]
    public void IcePhoenixShootsEveryTwoSecondsHaltsWhenHitAndDies()
    {
        var e = Enemy<IcePhoenix>(5, 0, 3.75f, 600);
        e.moveforcex = 0.03f;
        e.attackdamage = 1;
        Host.Frame();
        Assert.Equal(4.99f, e.transform.position.x, 4);
        Host.Run(1.9f);
        Assert.Null(GameObject.Find("attackPrefab0(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("attackPrefab0(Clone)"));

        Touch(e, -1.5f, 0.9f);
        Assert.False(Hit("fire", e));
        // Fire is halved on the phoenix: 0.75 off 3.75 leaves 3, which thunder at double, 3,
        // kills.
        Assert.Equal(3, bar.value, 4);
        float x = e.transform.position.x;
        Assert.True(Hit("fire", e));
        // The hit halts the phoenix, so a frame passes with no change in x.
        Assert.Equal(x, e.transform.position.x);
        Host.Run(0.1f);
        Hit("thunder", e);
        Killed(e, 600, 4);
    }

    [Fact]
    public void BeamHurtsOncePerContact()
    {
        GameObject beam = Make("Beam", typeof(BoxCollider2D), typeof(BeamBorn));
        // The 40 by 40 box covers the player for the whole 1.5 s, yet the gauge shows a single hit
        // of 2.
        beam.GetComponent<BoxCollider2D>().size = new Vector2(40, 40);
        beam.GetComponent<BeamBorn>().attackdamage = 2;
        beam.transform.position = new Vector3(1, 0, 0);
        Host.Run(1.5f);
        Assert.Equal(0.8f, s.gameManager.hpGage.GetComponent<Image>().fillAmount, 3);
        Assert.True(s.player.GetComponent<Rigidbody2D>().velocity.x < 0);
        // One frame far away ends the contact, so the next touch hurts again, down to 0.6.
        s.player.transform.position = new Vector3(50, 0, 0);
        Host.Frame();
        Touch(beam.transform, 0.5f, 0.6f);
    }

    [Fact]
    public void FearmistFadesAndReappearsRightOfThePlayer()
    {
        var e = Enemy<Fearmist>(100, 0, 3, 0);
        Host.Run(19);
        Assert.True(e);
        Host.Run(0.3f);
        Assert.False(e);
        // The next form appears between 8 and 14 on x.
        Assert.InRange(GameObject.Find("nextprefab(Clone)").transform.position.x, 8, 14);
    }

    [Fact]
    public void HitRulesThatDifferFromEnemy0()
    {
        PlayerPrefs.SetFloat("LUCK", 0);
        PlayerPrefs.SetFloat("SPARKING", 50);
        s.settings.StatusUpdate();
        var f = Enemy<Fearmist>(20, 0, 10, 0);
        var p = Enemy<IcePhoenix>(40, 0, 10, 0);
        var d = Enemy<DeathScythe>(60, 0, 100, 0);
        Host.Frame();
        // thunder is outside the hit window; ice freezes a Fearmist only on the roll
        Hit("thunder", f);
        Hit("thunder", f);
        // Thunder does 3, double the magic 1.5; only the first of the two hits counts, so 10
        // becomes 7.
        Assert.Equal(7, f.hp, 4);
        Host.Run(0.1f);
        Hit("ice", f);
        Host.Frame();
        // Random was seeded with 1 in the base constructor, so the freeze roll fails the same way
        // in every run.
        Assert.Equal(1, f.animator.speed);
        // IcePhoenix takes ice at x1 (fire /2, thunder x2)
        Hit("ice", p);
        Assert.Equal(8.5f, p.hp, 4);
        // DeathScythe: sparking takes SPARKING per mille; poison drains POISON/30 a frame
        Hit("sparking", d);
        // 50 per mille of 100 hp is 5.
        Assert.Equal(95, d.hp, 4);
        PlayerPrefs.SetFloat("POISON", 3);
        s.settings.StatusUpdate();
        Hit("ice", d);
        Host.Run(1);
        // Ice takes a third less, 1 of 95, and poison at 0.1 a frame takes the other 6.1 to 87.9.
        Assert.Equal(87.9f, d.hp, 3);
    }

    float Gauge => s.gameManager.hpGage.GetComponent<Image>().fillAmount;

    [Fact]
    public void LuckCutsOneTouchNotTheStoredDamage()
    {
        PlayerPrefs.SetFloat("LUCK", 100);
        s.settings.StatusUpdate();
        foreach (Func<Component> make in new Func<Component>[] {
            () => Enemy<Fearmist>(0, 0, 100, 0),
            () => { var d = Enemy<DeathScythe>(0, 0, 100, 0); d.attackdamage = 1.5f; return d; },
            () => { var b = Make("Blade", typeof(CircleCollider2D), typeof(DeathscytheAttack)).GetComponent<DeathscytheAttack>(); b.attackdamage = 1.5f; return b; } })
        {
            // two touches a second apart (enters and stays), each 1.5 cut to 1.2
            Component c = make();
            float life = Gauge;
            // Every third frame the player is 10 up, out of contact, so it leaves and re-enters in
            // turn over the 72 frames.
            for (int i = 0; i < 72; i++)
            {
                s.player.transform.position = c.transform.position + new Vector3(0, i % 3 == 2 ? 10 : 0, 0);
                Host.Frame();
            }
            // Two touches each cut from 1.5 to 1.2 give 2.4 of 10 hp off the gauge.
            Assert.Equal(life - 0.24f, Gauge, 3);
            UnityEngine.Object.Destroy(c.gameObject);
            // The wait lets the next enemy's first touch count on its own.
            Host.Run(1.1f);
        }
    }

    /// <summary>A Fearmist, Deadstump, DeathScythe and IcePhoenix 20 apart, each with hp and exp 100.</summary>
    MonoBehaviour[] Four() => new MonoBehaviour[] { Enemy<Fearmist>(20, 0, 10, 100), Enemy<Deadstump>(40, 0, 10, 100), Enemy<DeathScythe>(60, 0, 10, 100), Enemy<IcePhoenix>(80, 0, 10, 100) };

    static void SetHp(MonoBehaviour e, float hp) => e.GetType().GetField("hp").SetValue(e, hp);

    [Fact]
    public void APoisonedEnemyKilledByAHitScoresOnce()
    {
        PlayerPrefs.SetFloat("LUCK", 0);
        PlayerPrefs.SetFloat("POISON", 5);
        s.settings.StatusUpdate();
        MonoBehaviour[] four = Four();
        Host.Frame();
        for (int i = 0; i < four.Length; i++)
        {
            Hit("ice", four[i]);
            Host.Run(0.1f);
            // The ice hit has poisoned the enemy; after the 0.1 s window a fire hit kills it from
            // 0.5.
            SetHp(four[i], 0.5f);
            Hit("fire", four[i]);
            Assert.False(four[i]);
            // EXP grows by exactly 100 per kill, so the poison does not score the same death
            // again.
            Assert.Equal(100 * (i + 1), PlayerPrefs.GetInt("EXP"));
        }
        Assert.Null(GameObject.Find("poisondeath(Clone)"));
    }

    [Fact]
    public void HitsInOneStepKillOnceAndExplosionsLandOnce()
    {
        PlayerPrefs.SetFloat("LUCK", 0);
        PlayerPrefs.SetFloat("EXPLODE", 3);
        s.settings.StatusUpdate();
        MonoBehaviour[] four = Four();
        Host.Frame();
        // two explosions in one step take one explosion's damage: 3 (DeathScythe 3 / 1.5, IcePhoenix 3 / 2)
        float[] after = { 7, 7, 8, 8.5f };
        for (int i = 0; i < four.Length; i++)
        {
            Stage.Spell("fireexplosion", four[i].transform.position);
            Hit("fireexplosion", four[i]);
            Assert.Equal(after[i], (float)four[i].GetType().GetField("hp").GetValue(four[i]), 4);
        }
        // a thunder hit and a chain in one step on a nearly dead Fearmist, Deadstump or DeathScythe kill it once
        Host.Run(0.1f);
        for (int i = 0; i < 3; i++)
        {
            SetHp(four[i], 0.5f);
            Stage.Spell("thunder", four[i].transform.position);
            // The thunder spell and the chain land in the same frame, yet the kill adds 100 EXP
            // once.
            Hit("chaining", four[i]);
            Assert.Equal(100 * (i + 1), PlayerPrefs.GetInt("EXP"));
        }
    }
}

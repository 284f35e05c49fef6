/*
 * Checks the status rules shared by the enemies on a built stage: freezing, poison ticks, ice
 * break with luck, thunder chains, sparking and embers, scapegoat saves, luck cutting touch
 * damage, and kills that must score only once. Status values go into PlayerPrefs, either before
 * Build or through Status followed by StatusUpdate. Seed fixes UnityEngine.Random so that the test
 * chooses which side of a roll is taken. Spells are dropped on enemies with Stage.Spell, and the
 * outcome is read from the hp Slider, the player's gauge, named clones and the EXP key, using
 * helpers imported from EnemyTests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemyTests;

/// <summary>The rules the enemies share: freezing, poison, ice break, chains, sparking, embers, scapegoat, luck, explosions.</summary>
public class EnemyRuleTests : SceneTest
{
    /// <summary>Seeds Random so that the next Range(min, max) satisfies ok.</summary>
    static void Seed(int min, int max, Func<int, bool> ok)
    {
        // Tries seeds 1, 2, 3 and so on, drawing one Range value from each, until ok accepts it.
        // Range's int max is exclusive, so an ok that no value in [min, max) can meet, such as r
        // == 10 for Range(0, 10), loops forever.
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (!ok(UnityEngine.Random.Range(min, max)));
        // Reseeding with the accepted seed makes the first Range(min, max) draw after this call
        // repeat the accepted value; without it, the code under test would get the next value
        // instead.
        UnityEngine.Random.InitState(seed);
    }

    static void Status(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        // LUCK is reset to 0 on every call so that luck rolls stay out of the result. StatusUpdate
        // makes the running stage read the new value mid-test. A key set earlier, such as
        // ICEFIELD, keeps its value until it is set again.
        PlayerPrefs.SetFloat("LUCK", 0);
        S.settings.StatusUpdate();
    }

    [Fact]
    public void IceFreezesForFreezetimeOrIcefieldAndAFrozenEnemyDoesNoHarm()
    {
        Build();
        var e = Enemy<Enemy0>(3, 0);
        Host.Frame();
        Hit(e, "ice");
        Host.Frame();
        // A frozen enemy is tinted (0, 0.8, 1); 1.1 s later it is white again.
        Assert.Equal(new Color(0, 0.8f, 1, 1), e.GetComponent<SpriteRenderer>().color);
        S.player.transform.position = e.transform.position - new Vector3(0.3f, 0, 0);
        Moves(e, 0, 0);
        // While frozen, the enemy neither moves nor hurts the player standing on its left: the
        // gauge stays full for a whole second and drops only after the freeze ends.
        Assert.Equal(1, Gauge);
        Host.Run(1.1f);
        Assert.Equal(Color.white, e.GetComponent<SpriteRenderer>().color);
        Assert.True(Gauge < 1);
        Still();

        // With ICEFIELD 10, an ice hit leaves an icefield, and the mimic's animator stays at speed
        // 0 for the full 10 s.
        Status("ICEFIELD", 10);
        var m = Enemy<Mimic>(-6, 0);
        m.hp = 10;
        Host.Frame();
        Hit(m, "ice");
        Assert.NotNull(GameObject.Find("icefieldPrefab(Clone)"));
        Host.Run(9.9f);
        Assert.Equal(0, m.animator.speed);
        Host.Run(0.2f);
        Assert.Equal(1, m.animator.speed);

        Status("ICEFIELD", 0);
        Status("ICEBREAK", 10);
        var h = Enemy<Hinokoma>(5, 0);
        h.hp = 10;
        h.freezetime = 0.1f;
        // After 3.1 s the Hinokoma has started its charge. With freezetime 0.1, the ice hit only
        // stops it briefly, and by the next second it moves at -1.2 per second again.
        Host.Run(3.1f);
        Hit(h, "ice");
        Host.Run(1.1f);
        Moves(h, -1.2f, 0);
    }

    [Fact]
    public void PoisonDrainsEachFrameAndItsKillScores()
    {
        PlayerPrefs.SetFloat("POISON", 5);
        Build();
        var e = Enemy<Enemy0>(3, 0);
        var m = Enemy<Mimic>(-3, 0);
        m.hp = 3;
        m.exp = 300;
        Host.Frame();
        // Both enemies are iced with POISON 5. The mimic is hit only by a spell and is checked
        // later, after e's poison kill has left EXP at 200.
        Stage.Spell("ice", m.transform.position);
        Hit(e, "ice");
        Assert.Contains(e.transform.Cast<Transform>(), t => t.name == "poisonPrefab(Clone)");
        Host.Run(4 / 60f);
        Assert.True(e != null);
        Host.Run(2 / 60f);
        // The poison kill lands between the fourth and sixth frame after the hit.
        Assert.True(e == null);
        Assert.NotNull(GameObject.Find("poisondeath(Clone)"));
        Assert.Equal(200, PlayerPrefs.GetInt("EXP"));
        Host.Run(0.2f);
        Assert.True(m == null);
        // The mimic's 300 brings EXP to 500, so each poison kill scored exactly once.
        Assert.Equal(500, PlayerPrefs.GetInt("EXP"));
    }

    [Fact]
    public void IcebreakWithLuckShattersAFrozenEnemyOnTheRoll()
    {
        PlayerPrefs.SetFloat("MAGIC_DAMAGE", 0.1f);
        PlayerPrefs.SetFloat("ICEBREAK", 1);
        PlayerPrefs.SetFloat("LUCK", 1);
        Build();
        var e = Enemy<Enemy0>(3, 0);
        Host.Frame();
        // With MAGIC_DAMAGE 0.1, each ice hit takes 0.1 off the Slider: first to 1.9, then to 1.8
        // on a roll of 2, which does not shatter the enemy.
        Assert.Equal(1.9f, Hit(e, "ice"), 3);
        Host.Run(0.1f);
        Seed(0, 10, r => r == 2);
        Assert.Equal(1.8f, Hit(e, "ice"), 3);
        Host.Run(0.1f);
        // A roll of 1 from Range(0, 10) shatters the frozen enemy: it is destroyed within two
        // frames, scores 100 and plays sounds[3] once.
        Seed(0, 10, r => r == 1);
        Stage.Spell("ice", e.transform.position);
        Host.Run(2 / 60f);
        Assert.True(e == null);
        Assert.Equal(100, PlayerPrefs.GetInt("EXP"));
        Assert.Equal(1, S.sounds[3].playCount);
    }

    [Fact]
    public void ThunderStartsAChainAndAChainHitSpreadsOnlyAboveSeven()
    {
        PlayerPrefs.SetFloat("CHAINING", 7);
        Build();
        var e = Enemy<Enemy0>(3, 0);
        var m = Enemy<Mimic>(6, 0);
        m.hp = 40;
        Host.Frame();
        Hit(e, "thunder");
        Host.Frame();
        GameObject chain = GameObject.Find("Chain(Clone)");
        // With CHAINING 7, the chain sits on the hit enemy with x scale 3.5 and reaches the mimic
        // 3 units to the right, whose Slider drops from 40 to 33. The chain is gone within 0.6 s.
        Assert.Equal(e.transform.position.x, chain.transform.position.x, 0.1);
        Assert.Equal(3.5f, chain.transform.localScale.x);
        Assert.Equal(33, Bar(m).value, 3);
        Host.Run(0.6f);
        Assert.Null(GameObject.Find("Chain(Clone)"));

        Status("CHAINING", 8);
        // At CHAINING 8, a chaining hit on the mimic takes 8 more (33 to 25) and spreads, leaving
        // two Chain clones centred on it.
        Assert.Equal(25, Hit(m, "chaining"), 3);
        Assert.Equal(2, All("Chain(Clone)").Count(c => Math.Abs(c.transform.position.x - m.transform.position.x) < 0.1));
    }

    [Fact]
    public void SparkingTakesTwiceItsPercentAndEmbersSpawnTwiceTheirLevel()
    {
        PlayerPrefs.SetFloat("SPARKING", 10);
        PlayerPrefs.SetFloat("EMBERS", 1.25f);
        Build();
        var m = Enemy<Mimic>(6, 0);
        m.hp = 50;
        m.embersPrefab = Stage.Prefab("Ember", typeof(Rigidbody2D));
        Host.Frame();
        // SPARKING 10 takes twice its percent: 20% of 50 is 10, so the Slider falls to 40 and
        // sounds[7] plays once.
        Assert.Equal(40, Hit(m, "sparking"), 3);
        Host.Frame();
        Assert.Equal(1, S.sounds[7].playCount);
        Hit(m);
        var embers = All("Ember(Clone)");
        // A plain fire hit leaves the mimic at 38.5 and, with EMBERS 1.25, throws 3 embers, all
        // with upward velocity.
        Assert.Equal(3, embers.Count);
        Assert.True(embers.All(g => g.GetComponent<Rigidbody2D>().velocity.y > 0));
        Host.Run(0.1f);
        // An ember hit takes twice the EMBERS level, 2.5, and every ember is gone within 3 s.
        Assert.Equal(38.5f - 2.5f, Hit(m, "embers"), 3);
        Host.Run(3);
        Assert.Empty(All("Ember(Clone)"));
    }

    [Fact]
    public void ScapegoatSavesThePlayerOnTheRoll()
    {
        PlayerPrefs.SetFloat("SCAPEGOAT", 1);
        Build();
        var e = Enemy<Enemy0>(3, 0);
        Host.Frame();
        foreach (bool saved in new[] { true, false })
        {
            Vector3 p = S.player.transform.position = e.transform.position - new Vector3(0.3f, 0, 0);
            Host.Frame();
            // The expression parses as (r < 1) == saved. A roll of 0 from Range(0, 100) saves the
            // player with SCAPEGOAT 1. Any other roll lets the touch cost 0.1 of the gauge, which
            // is one hp out of the 10 that Build sets.
            Seed(0, 100, r => r < 1 == saved);
            Host.Run(2 / 60f);
            Assert.Equal(saved, GameObject.Find("ScapeGoat(Clone)") != null);
            Assert.Equal(saved ? 1 : 0.9f, Gauge, 3);
            // A save also lifts the player more than 0.9 above where it stood.
            Assert.Equal(saved, S.player.transform.position.y > p.y + 0.9f);
            Host.Run(1);
        }
    }

    [Fact]
    public void MissingPlayerFallsBackToMainCameraWithoutThrowing()
    {
        Build();
        Host.Frame();
        // Once the Player tag is gone, the enemies aim at the camera made next, at x 6. Enemy0 at
        // x 3 walks right toward it at 1.2 per second, and the Enemy3 moves 6 to the left with its
        // collider turned off.
        S.player.tag = "none";
        var e = Enemy<Enemy0>(3, 0);
        var g = Enemy<Enemy3Controller>(3, 4);
        g.hp = 10;
        Make("MainCamera").transform.position = new Vector3(6, 0, 0);
        Host.Frame();
        Moves(e, 1.2f, 0);
        Moves(g, -6, 0);
        Assert.False(g.GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>Holds the player on e for 70 frames, so that two touches of damage 1 land, each cut to 0.8 by luck.</summary>
    static void TwoLuckyTouches(Component e)
    {
        float gauge = Gauge;
        for (int i = 0; i < 70; i++)
        {
            // Zeroing the velocity every frame stops the knock-back from carrying the player out
            // of reach, so a second touch can land within the 70 frames.
            S.player.transform.position = e.transform.position - new Vector3(0.3f, 0, 0);
            S.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Host.Frame();
        }
        // With luck, each damage-1 touch is cut to 0.8, which is 0.08 of a 10-hp gauge, so two
        // touches take 0.16.
        Assert.Equal(gauge - 0.16f, Gauge, 3);
        // Destroying e and waiting 1.1 s ends the contact before the next enemy is placed at the
        // same spot.
        UnityEngine.Object.Destroy(e.gameObject);
        Still();
        Host.Run(1.1f);
    }

    [Fact]
    public void LuckCutsOneTouchNotTheStoredDamage()
    {
        PlayerPrefs.SetFloat("LUCK", 10);
        Build();
        var h = Enemy<Hinokoma>(3, 0);
        h.attackdamage = 1;
        TwoLuckyTouches(h);
        var m = Enemy<Mimic>(3, 0);
        m.attackdamage = 1;
        TwoLuckyTouches(m);
        var g = Enemy<Enemy3Controller>(3, 0);
        g.attackdamage = 1;
        TwoLuckyTouches(g);
        // The Enemy3 attack is made directly rather than dropped, so its touch is checked
        // separately from the Enemy3 body.
        var a = Make("E3Attack", typeof(CircleCollider2D), typeof(Enemy3attack)).GetComponent<Enemy3attack>();
        a.transform.position = new Vector3(3, 0, 0);
        a.attackdamage = 1;
        TwoLuckyTouches(a);
    }

    /// <summary>Poisons e with an ice hit and kills it with a fire hit 0.1 s later; it scores its 100 once and leaves no poison death.</summary>
    static void KilledOnce(MonoBehaviour e)
    {
        int exp = PlayerPrefs.GetInt("EXP");
        Host.Frame();
        Hit(e, "ice");
        Host.Run(0.1f);
        Stage.Spell("fire", e.transform.position);
        Host.Frame();
        Assert.True(e == null);
        // A second kill by the lingering poison would add another 100 or leave a poisondeath
        // clone.
        Assert.Equal(exp + 100, PlayerPrefs.GetInt("EXP"));
        Assert.Null(GameObject.Find("poisondeath(Clone)"));
    }

    [Fact]
    public void APoisonedEnemyKilledByAHitIsKilledOnce()
    {
        PlayerPrefs.SetFloat("POISON", 0.5f);
        Build();
        KilledOnce(Enemy<Enemy0>(3, 0));
        var e = Enemy<Enemy1>(3, 0);
        e.exp = 100;
        KilledOnce(e);
        var g = Enemy<Enemy3Controller>(3, 0);
        g.hp = 2;
        g.exp = 100;
        KilledOnce(g);
        var h = Enemy<Hinokoma>(3, 0);
        h.hp = 3.5f;
        h.exp = 100;
        KilledOnce(h);
        var d = Enemy<Mandragora>(3, 0);
        d.hp = 2;
        d.exp = 100;
        KilledOnce(d);
        var m = Enemy<Mimic>(3, 0);
        m.hp = 2;
        m.exp = 100;
        KilledOnce(m);
    }

    /// <summary>Two explosions on x in one step.</summary>
    static void Explosions(Component x)
    {
        Stage.Spell("fireexplosion", x.transform.position);
        Stage.Spell("fireexplosion", x.transform.position);
        Host.Frame();
    }

    [Fact]
    public void TwoExplosionsInOneStepLandOnceAndKillOnce()
    {
        PlayerPrefs.SetFloat("EXPLODE", 1.5f);
        Build();
        var e = Enemy<Enemy1>(3, 0);
        e.exp = 200;
        var m = Enemy<Mimic>(3, 3);
        m.hp = 2;
        m.exp = 200;
        // The Enemy0 is made inline; e and m are set up first so that their exp and hp can be
        // changed.
        foreach (MonoBehaviour x in new MonoBehaviour[] { Enemy<Enemy0>(3, -3), e, m })
        {
            int exp = PlayerPrefs.GetInt("EXP");
            Explosions(x);
            // One pair of explosions leaves the Slider at 0.5, which for the mimic is a single 1.5
            // hit from its 2 hp, so only one explosion of the pair landed.
            Assert.Equal(0.5f, Bar(x).value, 3);
            Host.Run(0.1f);
            Explosions(x);
            Assert.True(x == null);
            // The second pair, 0.1 s later, kills the enemy and adds its 200 exactly once.
            Assert.Equal(exp + 200, PlayerPrefs.GetInt("EXP"));
        }
    }
}

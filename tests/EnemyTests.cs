using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Enemy0, Enemy1, Enemy3, Hinokoma, Mandragora and Mimic: each moves, attacks, is hit, hurts the player and dies in the frame loop.</summary>
public class EnemyTests : SceneTest
{
    internal static Stage S;

    /// <summary>The stage, with 10 hp for the player so that a touch leaves it alive.</summary>
    internal static Stage Build()
    {
        PlayerPrefs.SetFloat("PLAYER_HP", 10);
        return S = Stage.Build();
    }

    internal static T Enemy<T>(float x, float y) where T : MonoBehaviour => Stage.Enemy<T>(new Vector3(x, y, 0));

    internal static Slider Bar(Component e) => e.transform.Cast<Transform>().First().Cast<Transform>().First().GetComponent<Slider>();
    internal static float Gauge => S.gameManager.hpGage.GetComponent<Image>().fillAmount;
    internal static Vector2 Knock => S.player.GetComponent<Rigidbody2D>().velocity;

    /// <summary>The live objects named name.</summary>
    internal static List<GameObject> All(string name)
    {
        var list = new List<GameObject>();
        for (GameObject g; (g = GameObject.Find(name)) != null; g.name = "#") list.Add(g);
        list.ForEach(g => g.name = name);
        return list;
    }

    /// <summary>A spell of the tag on the enemy for one frame; the Slider's value after it.</summary>
    internal static float Hit(Component e, string tag = "fire")
    {
        Stage.Spell(tag, e.transform.position);
        Host.Frame();
        return Bar(e).value;
    }

    /// <summary>Asserts the enemy moves by (dx, dy) in a second.</summary>
    internal static void Moves(Component e, float dx, float dy)
    {
        Vector3 p = e.transform.position;
        Host.Run(1);
        Vector3 d = e.transform.position - p;
        Assert.True(Vector3.Distance(d, new Vector3(dx, dy, 0)) < 1e-3, "moved " + d.x + "," + d.y);
    }

    /// <summary>
    /// A fire hit takes dmg off the Slider, a second one inside 0.05 s does nothing; the player put
    /// on its left loses touch hp with a leftward knock-back; fire hits then kill it with
    /// KillScore(score), HitF and Killed effects and the fire kill sound, and it is destroyed.
    /// </summary>
    internal static void Fight(MonoBehaviour e, float dmg, int score, float touch)
    {
        float hp = Bar(e).value, gauge = Gauge;
        Assert.Equal(hp - dmg, Hit(e), 3);
        Assert.Equal(hp - dmg, Hit(e), 3);
        S.player.transform.position = e.transform.position - new Vector3(0.3f, 0, 0);
        Host.Run(3 / 60f);
        Assert.Equal(gauge - touch / 10, Gauge, 3);
        Assert.Equal(-250 / 60f, Knock.x, 3);
        Host.Run(0.1f);
        for (int i = 0; i < 100 && e != null; i++)
        {
            Stage.Spell("fire", e.transform.position);
            Host.Run(0.1f);
        }
        Assert.True(e == null);
        Assert.Equal(score, PlayerPrefs.GetInt("EXP"));
        Assert.NotNull(GameObject.Find("Killed(Clone)"));
        Assert.NotNull(GameObject.Find("HitF(Clone)"));
        Assert.Equal(1, S.sounds[2].playCount);
        Still();
    }

    /// <summary>Puts the knocked-back player back at the origin, at rest.</summary>
    internal static void Still()
    {
        S.player.transform.position = Vector3.zero;
        S.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    [Fact]
    public void Enemy0WalksOnXAndFights()
    {
        Build();
        var e = Enemy<Enemy0>(5, 2);
        Moves(e, -1.2f, 0);
        Assert.Equal(1.5f, e.transform.localScale.x);
        Fight(e, 1.5f, 100, 1);
    }

    [Fact]
    public void Enemy1FliesOnXAndYAndFights()
    {
        Build();
        var e = Enemy<Enemy1>(5, 2);
        e.exp = 300;
        Moves(e, -1.2f, -0.6f);
        Fight(e, 1.5f, 300, 1.5f);
    }

    [Fact]
    public void Enemy3DropsThreeAttacksAndLeaves()
    {
        Build();
        var a = Enemy<Enemy3Controller>(3, 0);
        a.hp = 10;
        a.exp = 300;
        Host.Frame();
        Fight(a, 1.5f, 300, 1.5f);

        var e = Enemy<Enemy3Controller>(10, 0);
        e.hp = 10;
        GameObject atk = e.attackPrefab[0] = Stage.Prefab("E3Attack", typeof(CircleCollider2D), typeof(Enemy3attack));
        atk.GetComponent<Enemy3attack>().attackdamage = 2;
        Moves(e, -0.6f, 0);
        Host.Run(1.9f);
        Assert.Null(GameObject.Find("E3Attack(Clone)"));
        Host.Run(0.2f);
        atk = GameObject.Find("E3Attack(Clone)");
        Assert.Equal(e.transform.position.x, atk.transform.position.x, 0.1);
        atk.transform.position = new Vector3(0.3f, 0, 0);
        float gauge = Gauge;
        Host.Run(3 / 60f);
        Assert.Equal(gauge - 0.2f, Gauge, 3);
        Assert.Equal(-250 / 60f, Knock.x, 3);
        Stage.Spell("block", atk.transform.position);
        Host.Frame();
        Assert.True(atk == null);
        Still();

        Host.Run(5.9f);
        Assert.Equal(2, All("E3Attack(Clone)").Count);
        Assert.False(e.GetComponent<BoxCollider2D>().enabled);
        float x = e.transform.position.x;
        Host.Frame();
        Assert.Equal(x - 0.1f, e.transform.position.x, 3);
        Host.Run(4);
        Assert.True(e == null);
    }

    [Fact]
    public void HinokomaWaitsThenChargesAndFights()
    {
        Build();
        var e = Enemy<Hinokoma>(5, 2);
        e.hp = 10;
        e.exp = 300;
        e.attackdamage = 2;
        Host.Run(2.9f);
        Assert.Equal(5, e.transform.position.x);
        Host.Run(0.2f);
        Assert.True(e.animator.GetBool("walk"));
        Assert.Equal(1, e.GetComponent<AudioSource>().playCount);
        Moves(e, -1.2f, 0);
        Fight(e, 0.75f, 300, 2);
    }

    [Fact]
    public void MandragoraThrowsTwoAttacksAndFights()
    {
        Build();
        var e = Enemy<Mandragora>(8, 2);
        e.hp = 10;
        e.exp = 300;
        e.attackPrefab = new[] { Stage.Prefab("Seed", typeof(Rigidbody2D)), Stage.Prefab("Leaf", typeof(Rigidbody2D)) };
        Moves(e, -1.2f, -0.6f);
        Host.Run(1.9f);
        Assert.Null(GameObject.Find("Seed(Clone)"));
        Host.Run(0.2f);
        GameObject seed = GameObject.Find("Seed(Clone)");
        Assert.True(seed.GetComponent<Rigidbody2D>().velocity.x < 0 && seed.transform.position.y > e.transform.position.y);
        Assert.True(e.animator.GetBool("attack"));
        Host.Run(1.3f);
        Assert.Null(GameObject.Find("Leaf(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("Leaf(Clone)"));
        Assert.Equal(2, e.GetComponent<AudioSource>().playCount);
        Fight(e, 1.5f, 300, 1.5f);
    }

    [Fact]
    public void MimicCreepsLeftAttacksOnItsTimersAndFights()
    {
        Build();
        var e = Enemy<Mimic>(10, 2);
        e.hp = 10;
        e.exp = 300;
        e.attackPrefab[1] = Stage.Prefab("Beam", typeof(CircleCollider2D), typeof(BeamBorn));
        e.attackPrefab[1].GetComponent<CircleCollider2D>().radius = 3;
        e.attackPrefab[1].GetComponent<BeamBorn>().attackdamage = 2;
        Moves(e, -0.4f, -0.6f);
        Host.Run(5.9f);
        Assert.Null(GameObject.Find("attackPrefab0(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("attackPrefab0(Clone)"));
        Host.Run(3);
        Assert.Null(GameObject.Find("attackPrefab0(Clone)"));
        Host.Run(4.8f);
        Assert.Null(GameObject.Find("Beam(Clone)"));
        // The beam is made over the player, who is out of the mimic's reach, and hits at once.
        S.player.transform.position = e.transform.position - new Vector3(2.5f, 0, 0);
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("Beam(Clone)"));
        Assert.Equal(0.8f, Gauge, 3);
        Still();
        Host.Run(4);
        Fight(e, 1.5f, 300, 1.5f);
    }
}

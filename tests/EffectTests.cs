using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void ATalismanTakesTheElementFliesTheFacingWayAndEndsOutOfView()
    {
        Stage s = Stage.Build();
        Host.Frame();
        // Pressing left and then releasing turns the player to face left, so the talisman fired
        // next must travel toward negative x.
        s.buttons.LeftButton();
        s.buttons.ButtonOut();
        s.buttons.AttackButton();
        Host.Frame();
        Assert.NotNull(GameObject.Find("IceAttack(Clone)"));
        Transform talisman = GameObject.Find("Ohuda(Clone)").transform;
        Assert.Equal("ice", talisman.tag);
        // The particle is checked one frame after firing, and it sits exactly on the talisman's
        // position.
        Host.Frame();
        Assert.Equal(-0.15f, talisman.position.x, 4);
        Assert.Equal(talisman.position, GameObject.Find("IceParticle(Clone)").transform.position);
        // The talisman must still exist at about 0.8 s and be gone by 1.2 s, so its end falls
        // between the two.
        Host.Run(0.8f);
        Assert.NotNull(GameObject.Find("Ohuda(Clone)"));
        Host.Run(0.4f);
        Assert.Null(GameObject.Find("Ohuda(Clone)"));
    }

    [Fact]
    public void ExplosionIceFieldAndSparkingGrowToTheirSizeAndEnd()
    {
        // These values are stored before the effects are made, so the sizes asserted below are the
        // ones these settings give.
        PlayerPrefs.SetFloat("EXPLODE", 30);
        PlayerPrefs.SetFloat("ICEBREAK", 10);
        PlayerPrefs.SetFloat("SPARKING", 0.5f);
        Stage s = Stage.Build();
        // The spark is expected at this player position, not at its own starting place.
        s.player.transform.position = new Vector3(2, 3, 0);
        Transform fire = Make("Explosion", typeof(CircleCollider2D), typeof(FireExplosion)).transform;
        Transform field = Make("Field", typeof(FlozenField)).transform;
        Transform spark = Make("Spark", typeof(CircleCollider2D), typeof(Sparking)).transform;
        Host.Run(5 / 60f);
        Assert.Equal(8f, fire.localScale.x, 2);
        Assert.Equal(1f, field.localScale.x, 2);
        Assert.Equal(5 / 6f, spark.localScale.x, 2);
        Assert.Equal(new Vector3(2, 3, 0), spark.position);
        // The three effects end at different times: the field is gone by now, the explosion goes
        // within the next 0.2 s, and the spark outlives both.
        Host.Run(0.35f);
        Assert.Null(GameObject.Find("Field"));
        Assert.Equal(22.4f, fire.localScale.x, 2);
        Assert.Equal(2f, spark.localScale.x, 2);
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("Explosion"));
        Assert.NotNull(GameObject.Find("Spark"));
    }

    [Fact]
    public void AttackFireWarpWingsLinesAndRotatorsMoveAsWritten()
    {
        Stage s = Stage.Build();
        Make("AttackFire", typeof(AttackFire)).GetComponent<AttackFire>().movex = 0.1f;
        Transform fire = GameObject.Find("AttackFire").transform;
        Transform warp = Make("Warp", typeof(ClearWarp1)).transform, wing = Make("Wing", typeof(CLEARWING)).transform;
        Transform placed = Make("Line", typeof(LightningLine)).transform, follower = Make("Line2", typeof(LightningLine)).transform;
        // With posflag 1 this line keeps following the player, while the line with the default
        // flag stays where the player was on the first frame.
        follower.GetComponent<LightningLine>().posflag = 1;
        Make("Rotator", typeof(CFX_AutoRotate)).GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
        s.player.transform.position = new Vector3(1, 2, 0);
        Host.Frame();
        // The player moves only after the first frame, so the placed line should keep (1, 2) and
        // the follower should take (4, 4).
        s.player.transform.position = new Vector3(4, 4, 0);
        Host.Run(0.5f);
        Assert.InRange(fire.position.x, 2.1f, 2.5f);
        // The warp and the wing hold at y 0 for the first half second and rise later, with the
        // wing matching the warp exactly.
        Assert.Equal((0f, 0f), (warp.position.y, wing.position.y));
        Assert.Equal((new Vector3(1, 2, 0), new Vector3(4, 4, 0)), (placed.position, follower.position));
        float x = fire.position.x;
        Host.Run(0.4f);
        // The fire holds still for this 0.4 s, then moves again by 2 to 5 units in the next 0.2 s.
        Assert.Equal(x, fire.position.x);
        Host.Run(0.2f);
        Assert.InRange(fire.position.x, x + 2, x + 5);
        Assert.InRange(warp.position.y, 7, 11);
        Assert.Equal(warp.position, wing.position);
        Vector3 turned = GameObject.Find("Rotator").transform.rotation * Vector3.right;
        // The turned x axis is compared as a vector within 0.01, so the check does not depend on
        // how the rotation itself is represented.
        Assert.True(Vector3.Distance(turned, Quaternion.Euler(0, 0, 67 * 1.5f) * Vector3.right) < 0.01f);

        // Once an object named Ohuda exists, a posflag 1 line traces that object instead of the
        // player.
        Transform talisman = Make("Ohuda").transform, tracer = Make("Line3", typeof(LightningLine)).transform;
        tracer.GetComponent<LightningLine>().posflag = 1;
        talisman.position = new Vector3(-3, 5, 0);
        Host.Frame();
        Assert.Equal(new Vector3(-3, 5, 0), tracer.position);
    }

    [Fact]
    public void KillFlashesMagicCirclesAndTapEffectsEndOnTime()
    {
        GameObject cam = Make("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        Make("FireKill", typeof(FireKillPrefab));
        Make("IceKill", typeof(IceKillPrefab));
        Make("Mahouzin", typeof(Mahouzin));
        // A named prefab is assigned so the spawned tap flash can be found as TapFlash(Clone).
        Make("Tap", typeof(TapEffect)).GetComponent<TapEffect>().Effect01 = Stage.Prefab("TapFlash");
        Input.Click(new Vector3(1920, 540, 0));
        Host.Frame();
        Assert.Equal(new Vector3(80 / 9f, 0, -5), GameObject.Find("TapFlash(Clone)").transform.position);
        // The fire and ice kill effects end between 0.45 s and 0.55 s, while the magic circle and
        // the tap flash last until about 1 s.
        Host.Run(0.45f);
        Assert.NotNull(GameObject.Find("FireKill"));
        Assert.NotNull(GameObject.Find("IceKill"));
        Host.Run(0.1f);
        Assert.Null(GameObject.Find("FireKill"));
        Assert.Null(GameObject.Find("IceKill"));
        Assert.NotNull(GameObject.Find("Mahouzin"));
        Assert.NotNull(GameObject.Find("TapFlash(Clone)"));
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("Mahouzin"));
        Assert.Null(GameObject.Find("TapFlash(Clone)"));
    }

    [Theory]
    [InlineData(12, true)]
    [InlineData(56, false)]
    public void KillSmokeDropsAPotionOnlyOnARollOf99(int seed, bool drops)
    {
        // The seed must be set before the Killed component first runs. Seed 12 gives the roll that
        // drops a potion and seed 56 does not.
        Random.InitState(seed);
        Killed killed = Make("Killed", typeof(Killed)).GetComponent<Killed>();
        Stage.Fill(killed);
        killed.transform.position = new Vector3(3, 1, 0);
        Host.Frame();
        GameObject potion = GameObject.Find("portion2(Clone)");
        Assert.Equal(drops, potion != null);
        // The potion appears where the killed object stood.
        if (drops) Assert.Equal(new Vector3(3, 1, 0), potion.transform.position);
    }
}

/*
 * Scene tests that build a stage, place objects, advance play by single frames or by seconds, and
 * then check positions, colors, audio state and spawned clones. They cover the following camera,
 * music and sound requests, warps, block spawning, moving platforms, an item box and candles.
 * Positions are set before a frame runs so that follow, touch and trigger behavior happens in that
 * frame. The platform test treats Time.time as an absolute clock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void CameraFollowsWithinItsBoundsAndBothCamerasStopAtTheClear()
    {
        Stage s = Stage.Build();
        Transform cam = s.camera.transform, p = s.player.transform;
        Transform scroll = Make("Boss5 Camera", typeof(Boss5Camera)).transform;
        // The expected pairs fit a camera y of player y plus one, kept between -2 and 3: 5 gives 6
        // and is capped at 3, -8 gives -7 and is raised to -2, and 0.5 gives 1.5. The camera x
        // equals the player x, and the camera z stays at -10.
        foreach ((Vector3 player, Vector3 camera) in new[] {
            (new Vector3(3, 5, 0), new Vector3(3, 3, -10)),
            (new Vector3(-4, -8, 0), new Vector3(-4, -2, -10)),
            (new Vector3(1, 0.5f, 0), new Vector3(1, 1.5f, -10)) })
        {
            p.position = player;
            Host.Frame();
            Assert.Equal(camera, cam.position);
        }
        // The Boss5 camera moves on x by itself and reaches 0.03 after the three frames above.
        Assert.Equal(0.03f, scroll.position.x, 4);

        s.gameManager.KillBoss(0, "Start6");
        Host.Frame();
        // The position is read one frame after the kill, so the next second of play must leave it
        // unchanged.
        Vector3 held = scroll.position;
        Host.Run(1);
        // The player is sent far upward, yet the main camera keeps its last position below.
        Assert.True(p.position.y > 9000);
        Assert.Equal((new Vector3(1, 1.5f, -10), held), (cam.position, scroll.position));
    }

    [Fact]
    public void DeathAndBossKillTracksReplaceTheBgmAndEachSoundRequestPlaysOnce()
    {
        Stage s = Stage.Build();
        Host.Frame();
        s.bgm[0].Play();
        BGMController.DeathBGM();
        Host.Frame();
        // The death track stops track 0 and plays track 1.
        Assert.Equal((false, true), (s.bgm[0].isPlaying, s.bgm[1].isPlaying));
        s.bgm[0].Play();
        BGMController.Boss1killed();
        Host.Frame();
        // Track 1 still has a play count of 1, so the boss-kill track plays track 2 without
        // restarting track 1.
        Assert.Equal((false, true, 1), (s.bgm[0].isPlaying, s.bgm[2].isPlaying, s.bgm[1].playCount));

        // The counts are reset so that only the requests below are measured.
        foreach (AudioSource a in s.sounds) a.playCount = 0;
        SoundManager.Fire();
        SoundManager.Fire();
        SoundManager.Heal();
        Host.Frame();
        Host.Frame();
        // Two Fire calls and one Heal over two frames give three sources played once each, at
        // indexes 1, 2 and 8. A repeated request does not play a source a second time.
        Assert.Equal(new[] { 0, 1, 1, 0, 0, 0, 0, 0, 1 }, s.sounds.Select(a => a.playCount));
    }

    [Fact]
    public void WarpsMovePlayersAndEnemiesAndSecretBlocksTintOnTouch()
    {
        Stage s = Stage.Build();
        var warp = Make("SideWarp", typeof(BoxCollider2D), typeof(SideWarp)).GetComponent<SideWarp>();
        warp.transform.position = new Vector3(3, 0, 0);
        warp.warppoint = Make("WarpPoint");
        warp.warppoint.transform.position = new Vector3(-20, 1, 0);
        GameObject enemy = Make("Enemy", typeof(BoxCollider2D)), rock = Make("Rock", typeof(BoxCollider2D));
        enemy.tag = "Enemy";
        // Both objects sit inside the warp, but only the enemy carries the "Enemy" tag.
        enemy.transform.position = rock.transform.position = new Vector3(3, 0, 0);
        var block = Make("SecretBlock", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(SecretBlock)).GetComponent<SpriteRenderer>();
        block.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        // Only the tagged enemy is moved to the warp point.
        Assert.Equal((new Vector3(-20, 1, 0), new Vector3(3, 0, 0)), (enemy.transform.position, rock.transform.position));
        Assert.Equal(Color.white, block.color);

        s.player.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        // The block keeps white until the player overlaps it.
        Assert.Equal(new Color(0.7f, 0.2f, 0.2f, 1), block.color);
        s.player.transform.position = new Vector3(3, 0, 0);
        Host.Frame();
        Assert.Equal(new Vector3(-20, 1, 0), s.player.transform.position);
    }

    [Fact]
    public void BlocksAppearAheadEveryOneAndAHalfSecondsAndPlatformsCycle()
    {
        Stage s = Stage.Build();
        Make("Blockmaker", typeof(Blockmaker)).GetComponent<Blockmaker>().block = new[] { Stage.Prefab("Block") };
        var ground = Make("Moveground", typeof(Rigidbody2D), typeof(Moveground)).GetComponent<Moveground>();
        ground.rigid = ground.GetComponent<Rigidbody2D>();
        s.player.transform.position = new Vector3(5, 0, 0);
        // At 1.45 s no block exists yet, and 0.1 s later one does, so the first block appears near
        // 1.5 s.
        Host.Run(1.45f);
        Assert.Null(GameObject.Find("Block(Clone)"));
        Host.Run(0.1f);
        Vector3 b = GameObject.Find("Block(Clone)").transform.position;
        // With the player at x 5, the block lands 20 to 24 units ahead on x and between 2 and 4 on
        // y.
        Assert.True(b.x >= 25 && b.x <= 29 && b.y >= 2 && b.y <= 4);
        Host.Run(1.5f);
        Assert.Equal(2, Stage.Count("Block(Clone)"));

        foreach ((float until, float speed) in new[] { (6f, 2f), (11f, 0f), (16f, -2f), (21f, 0f) })
        {
            // The run length is computed from Time.time, so each entry is an absolute time: speed
            // 2 up to 6 s, 0 up to 11 s, -2 up to 16 s, then 0 again.
            Host.Run(until - Time.time);
            Assert.Equal(speed, ground.rigid.velocity.x);
        }
        // The rightward and leftward phases cancel, bringing the platform back near x 0.
        Assert.InRange(ground.transform.position.x, -0.1f, 0.1f);
    }

    [Fact]
    public void AnItemBoxDropsAnAppleThatAddsALifeAndLeaves()
    {
        // The life count is stored before the stage is built, so the stage starts from 2.
        PlayerPrefs.SetInt("NOW_ZANKI", 2);
        Stage s = Stage.Build();
        // The fixed seed makes the box drop the apple rather than the potion.
        Random.InitState(2);
        var box = Make("OneUpMaker", typeof(BoxCollider2D), typeof(OneUpMaker)).GetComponent<OneUpMaker>();
        box.transform.position = new Vector3(5, 0, 0);
        box.MakePrefab = Stage.Prefab("Make");
        box.PortionPrefab = Stage.Prefab("Potion", typeof(CircleCollider2D), typeof(Portion));
        box.apple = Stage.Prefab("Apple", typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(Apple));
        Host.Frame();
        s.player.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Transform apple = GameObject.Find("Apple(Clone)").transform;
        // The apple appears 4 units right of and 2 above the box at x 5, and the box itself is
        // removed.
        Assert.Equal(new Vector3(9, 2, 0), apple.position);
        Assert.NotNull(GameObject.Find("Make(Clone)"));
        Assert.Null(GameObject.Find("Potion(Clone)"));
        Assert.Null(GameObject.Find("OneUpMaker"));

        s.player.transform.position = apple.position;
        Host.Frame();
        // Touching the apple raises the stored count and NowZanki together from 2 to 3.
        Assert.Equal((3, 3), (PlayerPrefs.GetInt("NOW_ZANKI"), PlayerSetthings.NowZanki()));
        // The apple jumps 10 units right and plays its sound before it is destroyed within the
        // next second.
        Assert.Equal(new Vector3(19, 2, 0), apple.position);
        Assert.True(apple.GetComponent<AudioSource>().isPlaying);
        Host.Run(1);
        Assert.Null(GameObject.Find("Apple(Clone)"));
    }

    [Fact]
    public void CandlesBurnOutAfterTwentySecondsAndSpellsLightUnlitOnes()
    {
        Candle candle = Make("Candle", typeof(Candle)).GetComponent<Candle>();
        candle.candlenonfire = Stage.Prefab("Unlit");
        candle.transform.position = new Vector3(0, 5, 0);
        GameObject lit = Stage.Prefab("Lit");
        string[] tags = { "fire", "ice", "thunder", "block" };
        for (int i = 0; i < tags.Length; i++)
        {
            GameObject unlit = Make("Candle1 " + tags[i], typeof(BoxCollider2D), typeof(Candle1));
            unlit.GetComponent<Candle1>().candleprefab = lit;
            unlit.transform.position = new Vector3(i * 3, 0, 0);
            // Fire, ice and thunder each light their candle by replacing it with a lit copy, while
            // the block tag leaves its candle unlit.
            Stage.Spell(tags[i], unlit.transform.position);
        }
        Host.Run(19.9f);
        Assert.Equal(3, Stage.Count("Lit(Clone)"));
        Assert.NotNull(GameObject.Find("Candle1 block"));
        Assert.Null(GameObject.Find("Candle1 fire"));
        Assert.Null(GameObject.Find("Unlit(Clone)"));
        // The candle is still present at 19.9 s and gone by 20.1 s, leaving an unlit copy at its
        // own position.
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("Candle"));
        Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("Unlit(Clone)").transform.position);
    }
}

/*
 * Drives a stage made by Stage.Build through PlayerController, Controller, GameManager and
 * PlayerSetthings, with the PlayerPrefs under test saved before the build. Input comes from keys
 * set through Input.SetKey and from the Controller button methods. Time passes only through
 * Host.Frame and Host.Run, so each timed check is placed on both sides of its threshold. The tests
 * cover moving, jumping, casting for each element, stat defaults and chains, damage and healing on
 * the HP gauge, deaths that restart a stage or show the result, and the boss-clear warp.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void KeysAndButtonsMoveJumpAndCastAndTheAttackButtonWaits()
    {
        // Thunder with SPARKING 1 is the setup under which the cast below is expected to add a
        // ThunderAttack child and a SparkingBlast.
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "thunder");
        PlayerPrefs.SetFloat("SPARKING", 1);
        Stage s = Stage.Build();
        GameObject ground = Make("Ground", typeof(BoxCollider2D));
        ground.tag = "block";
        Rigidbody2D rb = s.controller.rigid2D;
        Transform p = s.player.transform;
        // Lets the components start and the physics run once before any input.
        Host.Run(0.05f);

        Input.SetKey(KeyCode.RightArrow, true);
        Host.Run(0.1f);
        // Moving right gives a positive x velocity and a positive x scale, so the sign of the
        // scale shows the facing.
        Assert.True(rb.velocity.x > 0 && p.localScale.x > 0);
        Input.SetKey(KeyCode.RightArrow, false);
        Host.Frame();
        // The velocity is zeroed so the left press is measured from rest, not from leftover
        // rightward speed.
        rb.velocity = Vector2.zero;
        s.buttons.LeftButton();
        Host.Run(0.1f);
        Assert.True(rb.velocity.x < 0 && p.localScale.x < 0);
        s.buttons.ButtonOut();
        rb.velocity = Vector2.zero;
        p.position = Vector3.zero;
        // The block-tagged ground is moved 50 units below, so after the first jump the player is
        // in the air.
        ground.transform.position = new Vector3(0, -50, 0);

        Input.SetKey(KeyCode.UpArrow, true);
        Host.Frame();
        // The jump sets the y velocity to exactly jumpforce, which Stage.Build sets to 8.
        Assert.Equal(8f, rb.velocity.y);
        Host.Run(0.5f);
        rb.velocity = Vector2.zero;
        Input.SetKey(KeyCode.UpArrow, false);
        s.buttons.JumpButton();
        Host.Frame();
        // In the air the jump button leaves the zeroed y velocity as it is.
        Assert.Equal(0f, rb.velocity.y);
        // With the ground moved onto the player and 0.05 seconds run, the next jump button press
        // lifts the player again.
        ground.transform.position = p.position;
        Host.Run(0.05f);
        s.buttons.JumpButton();
        Host.Frame();
        Assert.Equal(8f, rb.velocity.y);

        s.buttons.AttackButton();
        Host.Frame();
        // The thunder attack is parented to the player, and the Ohuda clone carries the element
        // name as its tag.
        Assert.Equal(p, GameObject.Find("ThunderAttack(Clone)").transform.parent);
        Assert.NotNull(GameObject.Find("SparkingBlast(Clone)"));
        Assert.Equal("thunder", GameObject.Find("Ohuda(Clone)").tag);
        Assert.True(s.controller.animator.GetBool("AttackTrigger"));
        // The attack button is still disabled at 0.6 seconds and enabled again by 0.8, so its wait
        // ends between the two.
        Host.Run(0.6f);
        Assert.False(s.controller.AttackButton.interactable);
        Host.Run(0.2f);
        Assert.True(s.controller.AttackButton.interactable);
    }

    [Fact]
    public void FireCastCostsBloodSendsEightArrowsAndExtraShotsFollowTheFacing()
    {
        // The expected results: a cast takes a quarter of the gauge, spawns Blood, FireAttack and
        // eight FireArrow clones, and sends two talismans.
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "fire");
        PlayerPrefs.SetFloat("EXPLODE", 1);
        PlayerPrefs.SetFloat("BLOOD", 0.25f);
        PlayerPrefs.SetInt("MAISU", 2);
        Stage s = Stage.Build();
        // Three separate prefabs replace the shared talisman, so the counts show which magicPrefab
        // slots a cast uses.
        s.controller.magicPrefab = new[] { Stage.Prefab("M0"), Stage.Prefab("M1"), Stage.Prefab("M2") };
        s.buttons.RightButton();
        s.buttons.ButtonOut();
        Input.SetKey(KeyCode.Space, true);
        Host.Run(0.05f);
        // With BLOOD 0.25 and a full gauge, the fill goes from 1 to 0.75.
        Assert.Equal(0.75f, s.gameManager.hpGage.GetComponent<Image>().fillAmount, 3);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("FireAttack(Clone)"));
        for (int i = 0; i < 8; i++) Assert.NotNull(GameObject.Find("FireArrow" + i + "(Clone)"));
        // Facing right, the two talismans come from slots 0 and 1.
        Assert.Equal((1, 1, 0), (Stage.Count("M0(Clone)"), Stage.Count("M1(Clone)"), Stage.Count("M2(Clone)")));

        s.buttons.LeftButton();
        s.buttons.ButtonOut();
        s.buttons.AttackButton();
        Host.Frame();
        // Facing left, the two new ones come from slots 0 and 2, so the counts go from (1, 1, 0)
        // to (2, 1, 1).
        Assert.Equal((2, 1, 1), (Stage.Count("M0(Clone)"), Stage.Count("M1(Clone)"), Stage.Count("M2(Clone)")));
    }

    [Fact]
    public void StatsReadTheirDefaultsReloadAndChainsGrowWithTheLevel()
    {
        Stage s = Stage.Build();
        // The values returned when nothing is saved: HP 1, magic damage 1.5, ice, attack speed
        // 0.7, move speed 2.5, NowZanki 3 and Maisu 1.
        Assert.Equal((1f, 1.5f, "ice", 0.7f, 2.5f, 3, 1), (PlayerSetthings.PlayerHP(), PlayerSetthings.MagicDamage(),
            PlayerSetthings.MagicAttribute(), PlayerSetthings.AttackSpeed(), PlayerSetthings.MoveSpeed(), PlayerSetthings.NowZanki(), PlayerSetthings.Maisu()));
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "fire");
        PlayerPrefs.SetFloat("MAGIC_DAMAGE", 2);
        // StatusUpdate reads the prefs again; under fire, a saved MAGIC_DAMAGE of 2 is returned as
        // 3.
        s.settings.StatusUpdate();
        Assert.Equal(3f, PlayerSetthings.MagicDamage());

        // Each CHAINING level is paired with its chain count (4 gives 1, 8 gives 2, 13 gives 3),
        // and each chain has an x scale of half the level.
        foreach ((float level, int chains) in new[] { (4f, 1), (8f, 2), (13f, 3) })
        {
            PlayerPrefs.SetFloat("CHAINING", level);
            s.settings.StatusUpdate();
            PlayerSetthings.MakeChain(new Vector3(2, 1, 0));
            Host.Frame();
            Host.Frame();
            Assert.Equal(chains, Stage.Count("Chain(Clone)"));
            Transform chain = GameObject.Find("Chain(Clone)").transform;
            Assert.Equal((new Vector3(2, 1, 0), level / 2), (chain.position, chain.localScale.x));
            // Chains are gone within half a second, so each level starts with none left.
            Host.Run(0.5f);
            Assert.Null(GameObject.Find("Chain(Clone)"));
        }
    }

    [Fact]
    public void HitsKnockBackTheGaugeFollowsLifeAndAFallCostsALife()
    {
        // With PLAYER_HP 10, each point of damage is 0.1 of the gauge, and GAIN 1 makes the gauge
        // refill over time.
        PlayerPrefs.SetFloat("PLAYER_HP", 10);
        PlayerPrefs.SetFloat("GAIN", 1);
        // Stage 2, so the fall below reloads Start2.
        Stage s = Stage.Build(2);
        Image gauge = s.gameManager.hpGage.GetComponent<Image>();
        Host.Frame();
        // A hit from direction -1 pushes the player to negative x and upward.
        s.gameManager.DecreaseHp(3, -1);
        Assert.True(s.controller.rigid2D.velocity.x < 0 && s.controller.rigid2D.velocity.y > 0);
        Assert.True(s.controller.animator.GetBool("DamageTrigger"));
        Assert.NotNull(GameObject.Find("Damaged(Clone)"));
        Host.Frame();
        // Losing 3 of 10 HP leaves 0.7.
        Assert.Equal(0.7f, gauge.fillAmount, 2);
        Host.Run(1);
        // The fill rises by 0.0002 on each of 61 steps, 0.7122 in all.
        Assert.Equal(0.7f + 61 * 0.0002f, gauge.fillAmount, 3);
        // After 30 seconds the refill has reached the full gauge, so a second 3-point hit again
        // leaves 0.7.
        Host.Run(30);
        s.gameManager.DecreaseHp(3, -1);
        Host.Frame();
        Assert.Equal(0.7f, gauge.fillAmount, 3);

        s.controller.rigid2D.velocity = Vector2.zero;
        // Dropping to y -11 is a fall that kills the player.
        s.player.transform.position = new Vector3(0, -11, 0);
        Host.Run(0.5f);
        Assert.True(s.controller.animator.GetBool("DeathTrigger"));
        Assert.Equal("none", s.player.tag);
        Assert.True(s.bgm[1].isPlaying);
        // Death retags the player as none, starts the second BGM source and moves the jump button
        // to (-100, -100).
        Assert.Equal(new Vector3(-100, -100, 0), s.gameManager.buttons[1].transform.position);
        Host.Run(3.5f);
        Assert.Equal("Test", Scene);
        // Start2 has not loaded 4 seconds after the drop but has by 5 seconds, and NOW_ZANKI has
        // gone from its default of 3 to 2.
        Host.Run(1);
        Assert.Equal(("Start2", 2), (Scene, PlayerPrefs.GetInt("NOW_ZANKI")));
    }

    /// <summary>A potion of heal that the game's Killed effect drops on the player, and two frames to drink it.</summary>
    static void Drink(Stage s, float heal)
    {
        GameObject potion = Stage.Prefab("Potion", typeof(CircleCollider2D), typeof(Portion));
        potion.GetComponent<Portion>().heal = heal;
        Killed killed = Make("Killed", typeof(Killed)).GetComponent<Killed>();
        // All three drop slots hold the same potion, so whichever slot Killed uses gives this
        // potion.
        killed.portion = killed.portion2 = killed.portion3 = potion;
        killed.transform.position = s.player.transform.position;
        // A fixed seed makes any random choice in Killed the same on every run.
        Random.InitState(12);
        Host.Run(2 / 60f);
    }

    [Fact]
    public void ScapeGoatMovesThePlayerBloodNeverKillsAndPotionsStopAtFullHp()
    {
        // With PLAYER_HP 2, a 5-point blood cost is far more than the whole gauge.
        PlayerPrefs.SetFloat("PLAYER_HP", 2);
        Stage s = Stage.Build();
        Image gauge = s.gameManager.hpGage.GetComponent<Image>();
        Host.Frame();
        // ScapeGoat from (10, 0, 0) puts the player 1 to 4 units left and 1 to 2 units up, with
        // the ScapeGoat effect at the player and ScapeGround 2 units below.
        s.gameManager.ScapeGoat(new Vector3(10, 0, 0));
        Vector3 p = s.player.transform.position;
        Assert.True(p.x >= 6 && p.x <= 9 && p.y >= 1 && p.y <= 2);
        Assert.Equal(p, GameObject.Find("ScapeGoat(Clone)").transform.position);
        Assert.Equal(p + new Vector3(0, -2, 0), GameObject.Find("ScapeGround(Clone)").transform.position);

        // Blood damage larger than the HP leaves a fill of 0.0005, and the player does not die.
        s.gameManager.BloodDamage(5);
        Host.Frame();
        Assert.Equal(0.0005f, gauge.fillAmount, 5);
        Assert.False(s.controller.animator.GetBool("DeathTrigger"));
        // A heal of 1 on 2 HP adds 0.5 to the fill, plays sound 8 once and removes the potion.
        Drink(s, 1);
        Assert.Equal(0.5005f, gauge.fillAmount, 4);
        Assert.Equal(1, s.sounds[8].playCount);
        Assert.Null(GameObject.Find("Potion(Clone)"));
        // A heal of 5 would overshoot, yet the 0.5 blood cost after it leaves 0.75, so the heal
        // stopped at full.
        Drink(s, 5);
        s.gameManager.BloodDamage(0.5f);
        Host.Frame();
        Assert.Equal(0.75f, gauge.fillAmount, 4);
    }

    [Fact]
    public void BossKillWarpsAfterTheDelayAndLoadsTheNextStartThreeSecondsLater()
    {
        Stage s = Stage.Build();
        Host.Frame();
        // At 1.9 seconds there is no warp; by 2.1 seconds the warp and the wind exist and the
        // player is above y 9000. Start3 has not loaded at 4.9 seconds but has by 5.2 seconds.
        s.gameManager.KillBoss(2, "Start3");
        Host.Run(1.9f);
        Assert.Null(GameObject.Find("ClearWarp(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("ClearWarp(Clone)"));
        Assert.NotNull(GameObject.Find("ClearWind(Clone)"));
        Assert.True(s.player.transform.position.y > 9000);
        Host.Run(2.8f);
        Assert.Equal("Test", Scene);
        Host.Run(0.3f);
        Assert.Equal("Start3", Scene);
    }

    [Fact]
    public void HitsWithinASecondOfAHitAreIgnored()
    {
        PlayerPrefs.SetFloat("PLAYER_HP", 10);
        Stage s = Stage.Build();
        Image gauge = s.gameManager.hpGage.GetComponent<Image>();
        Host.Frame();
        s.gameManager.DecreaseHp(1, 1);
        // A second hit 0.95 seconds after the first leaves the fill at 0.9; one after 1.05 seconds
        // lowers it to 0.8, so the ignore window ends between the two.
        Host.Run(0.95f);
        s.gameManager.DecreaseHp(1, 1);
        Host.Frame();
        Assert.Equal(0.9f, gauge.fillAmount, 4);
        Host.Run(0.1f);
        s.gameManager.DecreaseHp(1, 1);
        Host.Frame();
        Assert.Equal(0.8f, gauge.fillAmount, 4);
    }

    [Fact]
    public void GaugeIsGreenFromHalfOrangeBelowAndRedUnderAFifth()
    {
        // With 8 HP the steps leave fills of 0.5, 0.4375 and 0.1875: green at exactly half, orange
        // just below half, red under a fifth.
        PlayerPrefs.SetFloat("PLAYER_HP", 8);
        Stage s = Stage.Build();
        Image gauge = s.gameManager.hpGage.GetComponent<Image>(), frame = s.gameManager.GageFrame.GetComponent<Image>();
        Host.Frame();
        foreach ((float damage, Color colour, Color frameColour) in new[] {
            (4f, new Color(0, 0.7f, 0, 1), new Color(0, 0.85f, 0, 1)),
            (0.5f, new Color(0.8f, 0.5f, 0, 1), new Color(0.6f, 0.45f, 0, 1)),
            (2f, new Color(0.8f, 0, 0, 1), new Color(0.6f, 0, 0, 1)) })
        {
            s.gameManager.BloodDamage(damage);
            Host.Frame();
            Assert.Equal((colour, frameColour), (gauge.color, frame.color));
        }
    }

    [Fact]
    public void ALethalHitRestartsStageSixAndOnTheLastLifeRestoresTheLivesAndShowsTheResult()
    {
        // With ZANKI 4 and NOW_ZANKI 2, the first death uses a life and restarts stage 6; the
        // second, on the last life, loads Result and sets NOW_ZANKI back to ZANKI.
        PlayerPrefs.SetInt("ZANKI", 4);
        PlayerPrefs.SetInt("NOW_ZANKI", 2);
        Stage s = Stage.Build(6);
        Host.Frame();
        s.gameManager.DecreaseHp(5, 1);
        Host.Run(4.1f);
        Assert.Equal(("Start6", 1), (Scene, PlayerPrefs.GetInt("NOW_ZANKI")));

        // The second stage uses the default stage 1, yet on the last life the death goes to Result
        // and not to a restart.
        s = Stage.Build();
        Host.Frame();
        s.gameManager.DecreaseHp(5, 1);
        Host.Run(4.1f);
        Assert.Equal(("Result", 4), (Scene, PlayerPrefs.GetInt("NOW_ZANKI")));
    }
}

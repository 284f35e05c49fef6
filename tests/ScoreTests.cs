/*
 * Checks ScoreManager and EXPManager on a built stage: the countdown text, kill and clear scores
 * saved in PlayerPrefs, death at time over, and the experience bar with level-ups and their
 * thresholds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : SceneTest
{
    [Fact]
    public void TimerCountsDownKillsScoreAndTimeOverKillsThePlayer()
    {
        PlayerPrefs.SetInt("NOWSCORE", 100);
        Stage s = Stage.Build();
        // A 3-second clock shows 1 after 1.1 seconds and 0 after 2.4, so the text is the remaining
        // time rounded down.
        s.score.gametime = 3;
        Text timer = s.score.gametimer.GetComponent<Text>();
        Host.Run(1.1f);
        Assert.Equal("1", timer.text);
        // KillScore(567) raises the saved 100 to 105, shown padded to ten digits, and adds 567 to
        // EXP.
        ScoreManager.KillScore(567);
        Host.Frame();
        Assert.Equal("SCORE:0000000105", s.score.gamescore.GetComponent<Text>().text);
        Assert.Equal(567, PlayerPrefs.GetInt("EXP"));
        Assert.False(s.controller.animator.GetBool("DeathTrigger"));
        // When the clock reaches 0, the time-over kills the player: DeathTrigger is set and the
        // tag becomes none.
        Host.Run(1.3f);
        Assert.Equal("0", timer.text);
        Assert.True(s.controller.animator.GetBool("DeathTrigger"));
        Assert.Equal("none", s.player.tag);
    }

    [Theory]
    [InlineData(1, 1000)]
    [InlineData(25, 3000)]
    public void EachLeftoverSecondOfAClearScoresByLevelAndTheBossStageGets150(int level, int perSecond)
    {
        PlayerPrefs.SetInt("PLAYER_LEVEL", level);
        Stage s = Stage.Build();
        // 3.5 seconds left count as 3 whole seconds: 3000 at level 1, 9000 at level 25.
        // NOKORIJIKAN is saved as 150.
        s.score.gametime = 3.5f;
        Host.Frame();
        ScoreManager.TimeToScore();
        ScoreManager.StopTime();
        Host.Run(0.1f);
        Assert.Equal((3 * perSecond, 150), (PlayerPrefs.GetInt("NOWSCORE"), PlayerPrefs.GetInt("NOKORIJIKAN")));
        Assert.Equal("0", s.score.gametimer.GetComponent<Text>().text);

        Host.Clear("Test");
        // With bossmode 1 the clock starts at 150 and shows 149 after the first frame.
        s = Stage.Build(1, 1);
        Host.Frame();
        Assert.Equal("149", s.score.gametimer.GetComponent<Text>().text);
    }

    [Fact]
    public void TheBarFollowsExpAndTheThresholdRaisesTheLevelAndStats()
    {
        // 900 EXP against the level 1 threshold of 1000; the 100 from KillScore reaches it.
        PlayerPrefs.SetInt("EXP", 900);
        PlayerPrefs.SetFloat("PLAYER_HP", 1);
        PlayerPrefs.SetFloat("MAGIC_DAMAGE", 1.5f);
        PlayerPrefs.SetInt("SKILL_POINT", 3);
        Stage s = Stage.Build();
        GameObject.Find("Arisa").transform.position = new Vector3(2, 1, 0);
        Slider bar = s.exp.GetComponent<Slider>();
        Text label = s.exp.LEVEL.GetComponent<Text>();
        Host.Frame();
        Assert.Equal((900f, 1000f, "Lv.1"), (bar.value, bar.maxValue, label.text));

        ScoreManager.KillScore(100);
        Host.Frame();
        // Reaching the threshold resets EXP to 0, doubles the threshold to 2000, raises
        // SKILL_POINT from 3 to 5, adds 0.3 HP, 0.5 magic damage and 0.1 luck, and plays the
        // effect at Arisa.
        Assert.Equal((0f, 2000f, "Lv.2"), (bar.value, bar.maxValue, label.text));
        Assert.Equal((2, 0, 5), (PlayerPrefs.GetInt("PLAYER_LEVEL"), PlayerPrefs.GetInt("EXP"), PlayerPrefs.GetInt("SKILL_POINT")));
        Assert.Equal(new Vector3(2, 1, 0), GameObject.Find("LevelUpEffect(Clone)").transform.position);
        Assert.Equal(1.3f, PlayerSetthings.PlayerHP(), 4);
        Assert.Equal(2f, PlayerPrefs.GetFloat("MAGIC_DAMAGE"), 4);
        Assert.Equal(0.1f, PlayerSetthings.Luck(), 4);
        Assert.True(s.exp.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// The threshold is 1000 doubled for each level above 1, so level 3 needs 4000 and 3999 stays
    /// short. From level 20 it holds at 524288000, so level 25 with that EXP rises to 26, while
    /// level 99 does not rise.
    /// </summary>
    [Theory]
    [InlineData(3, 3999, 3, 4000)]
    [InlineData(25, 524288000, 26, 524288000)]
    [InlineData(99, 524288000, 99, 524288000)]
    public void TheThresholdDoublesEachLevelUpToLevel20AndStopsAt99(int level, int exp, int levelAfter, float threshold)
    {
        PlayerPrefs.SetInt("PLAYER_LEVEL", level);
        PlayerPrefs.SetInt("EXP", exp);
        Stage s = Stage.Build();
        Host.Run(0.1f);
        Assert.Equal((levelAfter, threshold), (PlayerPrefs.GetInt("PLAYER_LEVEL"), s.exp.GetComponent<Slider>().maxValue));
    }
}

/*
 * Checks the result screen, its two buttons and the ranking rows kept through
 * QuickRanking.Instance. The constructor deletes the file named by RANKING_SERVER_FILE and makes a
 * QuickRanking object, so each test starts with an empty board. The Buttons helper builds a
 * RankSave with both buttons, and the Result helper saves level, score and high score before
 * running the first frame of a Result.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : SceneTest
{
    public ResultTests()
    {
        string rows = Environment.GetEnvironmentVariable("RANKING_SERVER_FILE");
        if (File.Exists(rows)) File.Delete(rows);
        Make("QuickRanking", typeof(QuickRanking));
    }

    static RankSave Buttons()
    {
        var rank = Make("Buttons", typeof(AudioSource), typeof(RankSave)).GetComponent<RankSave>();
        rank.showRankingButton = Make("ShowRanking", typeof(Button)).GetComponent<Button>();
        rank.TitleButton = Make("Title", typeof(Button)).GetComponent<Button>();
        // The ranking button starts disabled, so the test can see the result enable it once the
        // score has been sent.
        rank.showRankingButton.interactable = false;
        return rank;
    }

    static Result Result(int score, int highscore, Button showRanking)
    {
        // Saved before the frame in which Result runs; pickup is the mark shown at newpoint for a
        // new high score.
        PlayerPrefs.SetInt("PLAYER_LEVEL", 7);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.SetInt("HIGHSCORE", highscore);
        var result = Make("Result", typeof(Text), typeof(Result)).GetComponent<Result>();
        result.bg = Make("BG");
        result.newpoint = Make("NewPoint");
        result.newpoint.transform.position = new Vector3(2, 1, 0);
        result.pickup = Stage.Prefab("NewRecord", typeof(SpriteRenderer), typeof(NewRecord));
        result.showRankingButton = showRanking;
        Host.Frame();
        return result;
    }

    [Fact]
    public void ResultShowsSavesMarksAndSendsTheScore()
    {
        RankSave rank = Buttons();
        Result result = Result(500, 300, rank.showRankingButton);
        // A score of 500 over a high score of 300 becomes the new high score, both in the text and
        // in the prefs.
        Assert.Equal("Your Level\t: 7\nYour Score\t: 500\nHigh Score\t: 500", result.GetComponent<Text>().text);
        Assert.Equal(500, PlayerPrefs.GetInt("HIGHSCORE"));
        // The new record mark is the result's only child and sits at newpoint.
        Transform mark = result.transform.Cast<Transform>().Single();
        Assert.Equal(new Vector3(2, 1, 0), mark.position);
        // With no PLAYER_NAME saved, the row is sent under the name Arisa.
        Assert.Equal("1. Arisa : 500\n", QuickRanking.Instance.GetRankingByText());
        Assert.True(rank.showRankingButton.interactable);

        var sprite = mark.GetComponent<SpriteRenderer>();
        // The mark's alpha is near 0.5 at one and at three seconds, and lower one frame after
        // that.
        Host.Run(1);
        Assert.InRange(sprite.color.a, 0.45f, 0.55f);
        Host.Run(2);
        float a = sprite.color.a;
        Assert.InRange(a, 0.45f, 0.55f);
        Host.Frame();
        Assert.True(sprite.color.a < a);

        // ShowRanking disables both buttons at once and loads Ranking between 1.9 and 2.1 seconds
        // later.
        rank.ShowRanking();
        Assert.False(rank.showRankingButton.interactable || rank.TitleButton.interactable);
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Ranking", Scene);

        rank = Buttons();
        rank.showRankingButton.interactable = true;
        // GoTitleButton also disables both buttons and loads Title by 2.1 seconds.
        rank.GoTitleButton();
        Assert.False(rank.showRankingButton.interactable || rank.TitleButton.interactable);
        Host.Run(2.1f);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void BoardListsPlayersByScoreAndCountsThem()
    {
        foreach (var (name, score) in new[] { ("Mika", 300), ("Arisa", 900), ("Rin", 500) })
        {
            // Clearing the prefs between saves makes each save a row of its own.
            PlayerPrefs.DeleteAll();
            QuickRanking.Instance.SaveRanking(name, score);
        }
        var board = Make("Board", typeof(SampleScoreBoard)).GetComponent<SampleScoreBoard>();
        board.scoreBoardText = Make("ScoreBoard", typeof(Text)).GetComponent<Text>();
        board.playerCounter = Make("PlayerCounter", typeof(Text)).GetComponent<Text>();
        Host.Frame();
        // Rows are ordered from the highest score down and numbered from 1.
        Assert.Equal("1. Arisa : 900\n2. Rin : 500\n3. Mika : 300\n", board.scoreBoardText.text);
        Assert.Equal("Total Player Count: 3", board.playerCounter.text);
    }

    [Fact]
    public void OneRowAPlayerRaisedOnlyByAHigherScore()
    {
        // Without a DeleteAll, the same player keeps one row: a lower score leaves it as it is and
        // a higher score replaces it.
        QuickRanking.Instance.SaveRanking("Mika", 500);
        QuickRanking.Instance.SaveRanking("Mika", 200);
        Assert.Equal("1. Mika : 500\n", QuickRanking.Instance.GetRankingByText());
        QuickRanking.Instance.SaveRanking("Mika", 700);
        Assert.Equal("1. Mika : 700\n", QuickRanking.Instance.GetRankingByText());
        PlayerPrefs.DeleteAll();
        QuickRanking.Instance.SaveRanking("Rin", 100);
        QuickRanking.Instance.FetchPlayerCount();
        Assert.Equal(2, QuickRanking.Instance.PlayerCount);
    }

    [Fact]
    public void EqualHighScoreIsNotNew()
    {
        // A score equal to the high score adds no mark.
        Result result = Result(300, 300, Buttons().showRankingButton);
        Assert.Empty(result.transform.Cast<Transform>());
        Assert.EndsWith("High Score\t: 300", result.GetComponent<Text>().text);
    }
}

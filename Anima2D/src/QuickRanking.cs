using System;
using UnityEngine;

/// <summary>
/// The online ranking: one row per player on the ranking server, its object id kept in PlayerPrefs.
/// </summary>
public class QuickRanking : SingletonMonoBehaviour<QuickRanking>
{
    private const string OBJECT_ID = "RANKING_OBJECT_ID";
    private const int RANKING_LENGTH = 10;

    private int playerCount;
    public int PlayerCount { get { return playerCount; } }

    /// <summary>
    /// Creates the player's row on the first save; later it is updated only by a higher score.
    /// The callback runs once the server has answered.
    /// </summary>
    public void SaveRanking(string name, int score, Action callback = null)
    {
        string objectId = PlayerPrefs.GetString(OBJECT_ID, "");
        RankingServer.Row row = objectId == "" ? null : RankingServer.Fetch(objectId);
        if (row == null)
        {
            PlayerPrefs.SetString(OBJECT_ID, RankingServer.Save(null, name, score));
            PlayerPrefs.Save();
        }
        else if (row.score < score)
        {
            RankingServer.Save(objectId, name, score);
        }
        if (callback != null) callback();
    }

    /// <summary>The top scores, one line each: rank, name and score.</summary>
    public string GetRankingByText()
    {
        string text = "";
        int rankNum = 0;
        foreach (RankingServer.Row row in RankingServer.Top(RANKING_LENGTH))
        {
            var data = new RankingData(++rankNum, row.name, row.score, row.objectId);
            text += data.rankNum + ". " + data.name + " : " + data.score + "\n";
        }
        return text;
    }

    /// <summary>Asks the server for its number of rows; the callback runs once it has answered.</summary>
    public void FetchPlayerCount(Action callback = null)
    {
        playerCount = RankingServer.Count();
        if (callback != null) callback();
    }
}

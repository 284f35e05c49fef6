/*
 * Holds one ranking entry, with its rank, name, score and object id. The fields are readonly and
 * set once in the constructor.
 */
using UnityEngine;

public class RankingData
{
    public readonly int rankNum;
    public readonly string name;
    public readonly int score;
    public readonly string objectid;

    public RankingData(int rankNum, string name, int score, string objectid)
    {
        this.rankNum = rankNum;
        this.name = name;
        this.score = score;
        this.objectid = objectid;
    }
}

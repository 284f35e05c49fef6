// A stand-in for the game's online ranking backend, which these machines cannot reach. It keeps the
// ranking rows in a JSON file whose place the environment variable RANKING_SERVER_FILE gives, hands
// out the rows' object ids, and answers at once. It holds only what QuickRanking calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public static class RankingServer
{
    /// <summary>One row on the server.</summary>
    public class Row
    {
        public string objectId { get; set; }
        public string name { get; set; }
        public int score { get; set; }
    }

    static string FilePath
    {
        get
        {
            return Environment.GetEnvironmentVariable("RANKING_SERVER_FILE")
                ?? Path.Combine(Path.GetTempPath(), "ranking-standin", "ranking.json");
        }
    }

    static List<Row> Load()
    {
        return File.Exists(FilePath) ? JsonSerializer.Deserialize<List<Row>>(File.ReadAllText(FilePath)) : new List<Row>();
    }

    /// <summary>The row with this object id, or null when the server has none.</summary>
    public static Row Fetch(string objectId)
    {
        return Load().FirstOrDefault(r => r.objectId == objectId);
    }

    /// <summary>Writes name and score to the row objectId, or to a new row when objectId is null; returns the row's id.</summary>
    public static string Save(string objectId, string name, int score)
    {
        List<Row> rows = Load();
        Row row = rows.FirstOrDefault(r => objectId != null && r.objectId == objectId);
        if (row == null)
        {
            row = new Row { objectId = Guid.NewGuid().ToString("N") };
            rows.Add(row);
        }
        row.name = name;
        row.score = score;
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(rows));
        return row.objectId;
    }

    /// <summary>The count rows of highest score, highest first.</summary>
    public static List<Row> Top(int count)
    {
        return Load().OrderByDescending(r => r.score).Take(count).ToList();
    }

    /// <summary>The number of rows.</summary>
    public static int Count()
    {
        return Load().Count;
    }
}

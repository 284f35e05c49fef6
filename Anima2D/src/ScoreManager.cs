/*
 * Counts down the stage timer, shows it and the zero-padded score on UI Text, and calls
 * GameManager.TimeOver once the floored time reaches zero. Score, exp, level and the two flags are
 * static, so other scripts steer this instance through StopTime, KillScore and TimeToScore. After
 * TimeToScore, Update converts one remaining second into score each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{
    public GameObject gamescore;
    public  float gametime = 200;
    static int score;
    string showscore;
    static int exp;
    static int level;
    public GameObject gametimer;
    int nokori;
    static bool iscontinue;
    public int bossmode;
    static bool cleard;
    // Start is called before the first frame update
    void Start()
    {
        if (bossmode == 1)
        {
            // When bossmode is 1, the time carries over from NOKORIJIKAN. If that key is missing,
            // GetInt returns 0 and the first Update reaches the time-over branch at once.
            gametime = PlayerPrefs.GetInt("NOKORIJIKAN");
        }
        score = PlayerPrefs.GetInt("NOWSCORE",0);
        PlayerPrefs.Save();
        iscontinue = true;
        exp = PlayerPrefs.GetInt("EXP", 0);
        level = PlayerPrefs.GetInt("PLAYER_LEVEL", 1);
        cleard = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (iscontinue)
        {
            gametime -= Time.deltaTime;
            // Flooring means 12.7 seconds shows as 12.
            nokori = Mathf.FloorToInt(gametime);
            gametimer.GetComponent<Text>().text = nokori.ToString();
            if (nokori <= 0)
        {
            
                nokori = 0;
                gametimer.GetComponent<Text>().text = nokori.ToString();
                GameManager.TimeOver();
            
        }

        }
        else
        {
            // Once StopTime has run, every frame saves the score and writes 150 into NOKORIJIKAN.
            PlayerPrefs.SetInt("NOWSCORE", score);
            PlayerPrefs.SetInt("NOKORIJIKAN", 150);
            PlayerPrefs.Save();
            
        }
        if (cleard && nokori > 0)
        {
            nokori--;
            // Level is an int, so level/10 truncates: levels 1 to 9 add 1000 per second, level 10
            // adds 2000 and level 25 adds 3000.
            score += 1000*(1+level/10);
            gametimer.GetComponent<Text>().text = nokori.ToString();
            // PadLeft fills to ten digits, so 1234 shows as 0000001234.
            showscore = score.ToString().PadLeft(10, '0');
            gamescore.GetComponent<Text>().text = "SCORE:" + showscore;
            GetComponent<AudioSource>().Play();
        }
        showscore = score.ToString().PadLeft(10, '0');
        gamescore.GetComponent<Text>().text = "SCORE:" + showscore;
    }

    public static void StopTime()
    {
        iscontinue = false;
        Debug.Log("stopscore");
    }
    public static void KillScore(int x)
    {
        // Integer division means a kill worth 250 adds 2 to the score, while exp gains the full
        // 250. Exp is reloaded from PlayerPrefs first, so the total builds on the saved value.
        score += x/100;
        PlayerPrefs.SetInt("NOWSCORE", score);
        exp = PlayerPrefs.GetInt("EXP", 0);
        exp += x;
        EXPManager.EXP(exp);
        PlayerPrefs.SetInt("EXP",exp);
        PlayerPrefs.Save();
    }
    public static void TimeToScore()
    {
        cleard = true;
        Debug.Log("timetoscore");
    }

    public int GetNokorijikan()
    {
        return (nokori);
    }
}

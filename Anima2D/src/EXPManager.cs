/*
 * Shows progress toward the next level on a slider and levels the player up when the static exp
 * reaches maxexp. Other code sets exp through EXP, and Update compares it with the threshold. A
 * level-up saves the level to PlayerPrefs, refreshes the slider, plays a sound, shows an effect at
 * Arisa and raises stats and skill points.
 */
using UnityEngine;
using UnityEngine.UI;

public class EXPManager : MonoBehaviour
{
    private Slider slider;
    private static int exp;
    private int maxexp;
    private int level;
    public GameObject LEVEL;
    public GameObject effect;
    // Start is called before the first frame update
    void Start()
    {
        slider = GetComponent<Slider>();
        EXPSetthing();
        LEVEL.GetComponent<Text>().text = "Lv." + level;
    }
    /// <summary>
    /// Reloads exp and level from PlayerPrefs. maxexp is 1000 doubled for each level above 1, so
    /// level 3 needs 4000, and level 20 or higher stays at 524288000.
    /// </summary>
    void EXPSetthing()
    {
        exp = PlayerPrefs.GetInt("EXP", 0);
        level = PlayerPrefs.GetInt("PLAYER_LEVEL", 1);

        //ステータス引き継ぎの関係上、EXPテーブルを使うことになった。
        if(level == 1){maxexp=1000;}
        if(level == 2){maxexp=2000;}
        if(level == 3){maxexp=4000;}
        if(level == 4){maxexp=8000;}
        if(level == 5){maxexp=16000;}
        if(level == 6){maxexp=32000;}
        if(level == 7){maxexp=64000;}
        if(level == 8){maxexp=128000;}
        if(level == 9){maxexp=256000;}
        if(level == 10){maxexp=512000;}
        if(level == 11){maxexp=1024000;}
        if(level == 12){maxexp=2048000;}
        if(level == 13){maxexp=4096000;}
        if(level == 14){maxexp=8192000;}
        if(level == 15){maxexp=16384000;}
        if(level == 16){maxexp=32768000;}
        if(level == 17){maxexp=65536000;}
        if(level == 18){maxexp=131072000;}
        if(level == 19){maxexp=262144000;}
        if(level >= 20){maxexp=524288000;}

        slider.maxValue=maxexp;
        slider.value = exp;
    }
    /// <summary>
    /// Update checks this value only once: if it is below maxexp, that same Update reloads exp from
    /// PlayerPrefs and replaces it.
    /// </summary>
    public static void EXP(int p)
    {
        exp=p;
    }
    // Update is called once per frame
    void Update()
    {
        if (exp >= maxexp)
        {
            // At level 99, nothing happens while exp stays at or above maxexp.
            if( level < 99)//レベルが最大値を超えなかったら
            {
                exp=0;
                level ++;
                PlayerPrefs.SetInt("EXP", exp);
                PlayerPrefs.SetInt("PLAYER_LEVEL", level);
                PlayerPrefs.Save();
                EXPSetthing();
                LEVEL.GetComponent<Text>().text = "Lv." + level;
                GetComponent<AudioSource>().Play();
                GameObject arisa = GameObject.Find("Arisa");
                var instantiated_effect=Instantiate(effect, arisa.transform.position, Quaternion.identity);  //出現
                Destroy(instantiated_effect,1f);
                LevelUpStatus();
            }
        }else{
            EXPSetthing();
        }
    }
    void LevelUpStatus()
    {
        SkillLevelUp.Class1.SkillUp("PLAYER_HP",0.3f);
        SkillLevelUp.Class1.SkillUp("MAGIC_DAMAGE",0.5f);
        SkillLevelUp.Class1.SkillUp("LUCK",0.1f);
        int skillp = PlayerPrefs.GetInt("SKILL_POINT", 0);
        // The points added equal the new level, so reaching level 5 adds 5.
        skillp += level;
        PlayerPrefs.SetInt("SKILL_POINT", skillp);
        PlayerPrefs.Save();
        // Calls StatusUpdate on the scene object named PlayerSetthings after the skill values have
        // been raised.
        GameObject p = GameObject.Find("PlayerSetthings");
        p.GetComponent<PlayerSetthings>().StatusUpdate();

    }
}

/*
 * Each frame, reads the player's stats and skill levels from PlayerPrefs and writes them as one
 * multi-line string into the Text component on the same object. The string is Japanese when the
 * stored language is "jp" and English otherwise. The language is read only once in Start, so a
 * language change while this object is live is not shown. Keys that were never saved fall back to
 * the defaults given in Update (HP 1, magic damage 1.5, attack speed 0.7, move speed 2.5, stock 3,
 * sheets 1), and the rest to 0 or an empty string.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutStatus : MonoBehaviour
{
    int level;
    float hp;
    float magicdamage;
    string attribute;
    float attackspeed;
    float movespeed;
    float zanki;
    float luck;
    float maisu;
    float embers;
    float explode;
    float blood;
    float gain;
    float poison;
    float icebreak;
    float icefield;
    float chaining;
    float sparking;
    float scapegoat;
    string lg;

    void Start()
    {
        lg = PlayerPrefs.GetString("LANGUAGE");
    }
    void Update()
    {
        level = PlayerPrefs.GetInt("PLAYER_LEVEL");
        hp = PlayerPrefs.GetFloat("PLAYER_HP", 1);
        magicdamage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 1.5f);
        attribute = PlayerPrefs.GetString("MAGIC_ATTRIBUTE");
        attackspeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
        movespeed = PlayerPrefs.GetFloat("MOVE_SPEED", 2.5f);
        // ZANKI and MAISU are stored as ints but held in float fields, so they print without a
        // decimal part only while they stay whole.
        zanki = PlayerPrefs.GetInt("ZANKI", 3);
        luck = PlayerPrefs.GetFloat("LUCK");
        maisu = PlayerPrefs.GetInt("MAISU",1);
        embers = PlayerPrefs.GetFloat("EMBERS");
        explode = PlayerPrefs.GetFloat("EXPLODE");
        blood = PlayerPrefs.GetFloat("BLOOD");
        gain = PlayerPrefs.GetFloat("GAIN");
        poison = PlayerPrefs.GetFloat("POISON");
        icebreak = PlayerPrefs.GetFloat("ICEBREAK");
        icefield = PlayerPrefs.GetFloat("ICEFIELD");
        chaining = PlayerPrefs.GetFloat("CHAINING");
        sparking = PlayerPrefs.GetFloat("SPARKING");
        scapegoat = PlayerPrefs.GetFloat("SCAPEGOAT");

        if(lg == "jp"){
        // Attack speed is shown as 2 minus the stored value, so a stored 0.7 displays as 1.3 and a
        // smaller stored value displays higher.
        GetComponent<Text>().text = "レベル:" + level + "\nHP:" + hp + "\n魔法攻撃:" + magicdamage + "\n属性:" + attribute + "\n攻撃スピード:" + (2f - attackspeed) + "\n移動スピード:" + movespeed + "\n残機:" + zanki + "\n運:" +luck + "\n攻撃枚数:" + maisu + "\nファイヤースパーク Lv:" + embers + "\nブラッドアーツ Lv:" + explode+ "\n自傷ダメージ" + blood+
            "\n自動HP回復　Lv:" + gain + "\nポイズン Lv:" + poison + "\nアイスブレイク Lv:" + icebreak+ "\nアイスフィールド Lv:" + icefield+ "\nチェイン Lv:" + chaining+ "\nデビルスパーク Lv:" + sparking+ "\nスケープゴート Lv:" + scapegoat;
        }else{
        GetComponent<Text>().text = "Level:" + level + "\nHP:" + hp + "\nINT:" + magicdamage + "\nAttribute:" + attribute + "\nAtkSpeed:" + (2f - attackspeed) + "\nAGL:" + movespeed + "\nStock:" + zanki + "\nLUK:"
            +luck + "\nSheets:" + maisu + "\nFireSpark Lv:" + embers + "\nBloodArts Lv:" + explode+ "\nSelfDmgInjury:" + blood+
            "\nSelfRecovery　Lv:" + gain + "\nPoison Lv:" + poison + "\nIceBreak Lv:" + icebreak+ "\nIceField Lv:" + icefield+ "\nChain Lv:" + chaining+ "\nDevilSpark Lv:" + sparking+ "\nScapegoat Lv:" + scapegoat;
        }
    }
}

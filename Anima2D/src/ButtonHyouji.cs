/*
 * Sets the captions of six UI labels once at startup, using Japanese text when the stored
 * "LANGUAGE" preference is "jp" and English text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHyouji : MonoBehaviour
{
    public Text statusskill;
    public Text fireskill;
    public Text iceskill;
    public Text thunderskill;
    public Text showstatus;
    public Text gototitle;

    private string lg;
    // Start is called before the first frame update
    void Start()
    {
        // Any stored value other than exactly "jp", including a missing key, selects the English
        // captions.
        lg = PlayerPrefs.GetString("LANGUAGE");
        if (lg=="jp")
        {
            // Each field is already a Text, so GetComponent<Text>() finds the Text on that same
            // GameObject.
            statusskill.GetComponent<Text>().text = "ステータススキルツリー";
            fireskill.GetComponent<Text>().text = "紅蓮の魔道書スキルツリー";
            iceskill.GetComponent<Text>().text = "氷結の魔道書スキルツリー";
            thunderskill.GetComponent<Text>().text = "閃光の魔道書スキルツリー";
            showstatus.GetComponent<Text>().text = "ステータス情報";
            gototitle.GetComponent<Text>().text = "タイトルに戻る";
        }
        else
        {
            statusskill.GetComponent<Text>().text = "Status Tree";
            fireskill.GetComponent<Text>().text = "Fire Skill Tree";
            iceskill.GetComponent<Text>().text = "Ice Skill Tree";
            thunderskill.GetComponent<Text>().text = "Thunder Skill Tree";
            showstatus.GetComponent<Text>().text = "About Status";
            gototitle.GetComponent<Text>().text = "Go to Title";
        }
    }
}

/*
 * If a player name is already saved, the "OP" scene loads at start. Otherwise DecideButton saves
 * the typed name, plays a sound, disables the button and loads "OP" two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NameDecideButton : MonoBehaviour
{
    public InputField namefield;
    public Button decideButton;

    void Start()
    {
        string playername = PlayerPrefs.GetString("PLAYER_NAME", "none");
        // "none" is the default for a missing key. An empty input is saved as an empty string,
        // which is not "none", so the next start still skips this screen.
        if(playername != "none")
		{
            SceneManager.LoadScene("OP");
        }
    }

    public void DecideButton()
    {
       // namefieldテキストボックスに入力された文字列を取得
       string playername = namefield.text;

       // PlayerPrefsにnamefieldの文字列を保存。このとき、keyの名前をPLAYER_NAMEとする。
       PlayerPrefs.SetString("PLAYER_NAME", playername);
       PlayerPrefs.Save();

        GetComponent<AudioSource>().Play();
        Invoke("Decide", 2f);
        // Disabling the button stops a second press during the two-second wait from scheduling
        // another load.
        decideButton.interactable = false;
    }

    void Decide()
    {
        SceneManager.LoadScene("OP");
    }
}

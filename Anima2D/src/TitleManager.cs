/*
 * When the title scene starts, this sets the frame rate to 60, resets the current score, sets the
 * stage to 1, clears the five stage flags, and saves preferences.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        PlayerPrefs.SetInt("NOWSCORE",0);
        // These logs only print the stored attribute and HP; nothing else here reads them.
        Debug.Log(PlayerPrefs.GetString("MAGIC_ATTRIBUTE"));
        PlayerPrefs.SetInt("STAGE",1);
        PlayerPrefs.SetInt("STAGE1",0);
        PlayerPrefs.SetInt("STAGE2",0);
        PlayerPrefs.SetInt("STAGE3",0);
        PlayerPrefs.SetInt("STAGE4",0);
        PlayerPrefs.SetInt("STAGE5",0);
        PlayerPrefs.Save();
        Debug.Log("HP" +PlayerPrefs.GetFloat("PLAYER_HP"));
    }
}

/*
 * Each handler disables both buttons, plays the sound and, after two seconds, loads either the
 * "Ranking" or the "Title" scene. Disabling both stops a second press during the wait from queuing
 * a competing scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RankSave : MonoBehaviour
{
    public Button showRankingButton;
    public Button TitleButton;

    void Start()
    {
    }

    public void ShowRanking()
    {
        showRankingButton.interactable = false;
        TitleButton.interactable = false;
        GetComponent<AudioSource>().Play();
        Invoke("ScoreBoard", 2f);
    }

    void ScoreBoard()
    {
        SceneManager.LoadScene("Ranking");

    }
    public void GoTitleButton()
    {
        showRankingButton.interactable = false;
        TitleButton.interactable = false;
        GetComponent<AudioSource>().Play();
        Invoke("GoTitle", 2f);
    }

    void GoTitle()
    {
        SceneManager.LoadScene("Title");
    }
}

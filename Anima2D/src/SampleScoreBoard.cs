/*
 * On start, fills scoreBoardText with the ranking text from QuickRanking.Instance and asks it to
 * fetch the player count. SetPlayerCounter is the callback that shows that count. BackToMainGame
 * loads "SampleGame".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SampleScoreBoard : MonoBehaviour
{

    public Text scoreBoardText;
    public Text playerCounter;

    // Use this for initialization
    void Start()
    {
        scoreBoardText.text = QuickRanking.Instance.GetRankingByText();
        // プレイヤー数もここで取得してしまおう。コールバックに登録すればOK
        QuickRanking.Instance.FetchPlayerCount(SetPlayerCounter);
    }
    private void SetPlayerCounter()
    {
        // PlayerCount is read when the callback runs, so the text shows whatever value
        // QuickRanking holds at that moment.
        playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount;
    }
    public void BackToMainGame()
    {
        SceneManager.LoadScene("SampleGame");
    }
}

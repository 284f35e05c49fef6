/*
 * Shows the level, score and high score from PlayerPrefs in this object's Text, and saves and
 * marks a new high score. It sends the score to QuickRanking and enables the ranking button when
 * that save calls back. Update keeps the background spinning.
 */
using UnityEngine;
using UnityEngine.UI;

public class Result : MonoBehaviour
{
    private int level;
    private int score;
    private int highscore;
    private float delta;
    private float delta2;
    
    public GameObject bg;
    public GameObject pickup;
    public GameObject newpoint;
    public UnityEngine.UI.Button showRankingButton;
    

    // Start is called before the first frame update
    void Start()
    {
        level = PlayerPrefs.GetInt("PLAYER_LEVEL", 1);
        score = PlayerPrefs.GetInt("NOWSCORE", 0);
        highscore = PlayerPrefs.GetInt("HIGHSCORE", 0);

        

        // Only a strictly higher score replaces the record. It is saved at once, and a pickup
        // marker is added as a child at newpoint's position with scale 53.
        if (highscore < score)
        {
            highscore = score;
            PlayerPrefs.SetInt("HIGHSCORE", highscore);
            PlayerPrefs.Save();
            GameObject np = Instantiate(pickup, newpoint.transform.position, Quaternion.identity);
            np.transform.parent = this.transform;
            np.transform.localScale = new Vector3(53, 53, 53);
        }

        GetComponent<Text>().text = "Your Level\t: " + level + "\n"
         + "Your Score\t: " + score + "\n"
         + "High Score\t: " + highscore;

        // The player name falls back to a default when none is saved; SetEnableSHowRankingButton
        // is passed as the completion callback.
        QuickRanking.Instance.SaveRanking(PlayerPrefs.GetString("PLAYER_NAME", "Arisa"), score, SetEnableSHowRankingButton);
    }

    // Update is called once per frame
    void Update()
    {
        // deltaTime/100 is added to delta2 each frame and delta2 is used as the rotation step, so
        // the spin speeds up steadily until delta2 reaches 360 and resets to 0.
        if(delta2 < 360)
        {
            delta2 += Time.deltaTime / 100;
            bg.transform.Rotate(0,0,-delta2);
        }
        else
        {
            delta2 = 0;
        }
    }


    private void SetEnableSHowRankingButton()
    {
        showRankingButton.interactable = true;
    }

    
}

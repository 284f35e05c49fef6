using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stage start screen that waits three seconds, then loads the first stage or its boss depending on
/// the saved STAGE1 value.
/// </summary>
public class Stage1Start : MonoBehaviour
{
    float delta;
    // Start is called before the first frame update
    void Start()
    {
        //セーブのステージ数を１に
        PlayerPrefs.SetInt("STAGE",1);
    }

    // Update is called once per frame
    void Update()
    {
        //3秒後にシーンを変える
        delta += Time.deltaTime;
        // Keeps loading every frame after three seconds until the scene changes; any STAGE1 value
        // other than 0 or 1 never leaves this screen.
        if(delta > 3.0f)
        {
            int stage1 = PlayerPrefs.GetInt("STAGE1", 0);
            if(stage1 == 0)
            {
                SceneManager.LoadScene("Stage1");
            }else if(stage1 == 1)
            {
                SceneManager.LoadScene("boss1");
            }
        }
    }
}

/*
 * Deletes every saved PlayerPrefs key, plays a sound, and 2 s later OP loads the scene named
 * there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetButton : MonoBehaviour
{

   public void ResetData()
    {
        PlayerPrefs.DeleteAll();
        GetComponent<AudioSource>().Play();
        Invoke("OP", 2);
    }

    void OP()
    {
        SceneManager.LoadScene("NCMBScene");
    }
}

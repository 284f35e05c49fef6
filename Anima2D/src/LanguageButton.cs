/*
 * Stores the chosen language under the LANGUAGE key in PlayerPrefs, plays the button sound, and
 * loads the SelectWay scene two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageButton : MonoBehaviour {
    public void Jpbutton()
    {
        PlayerPrefs.SetString("LANGUAGE", "jp");
        PlayerPrefs.Save();
        GetComponent<AudioSource>().Play();
        // Invoke finds Decide by name; disabling the button stops a second press from queuing
        // another load.
        Invoke("Decide",2);
        GetComponent<Button>().interactable = false;
    }
    public void Enbutton()
    {
        PlayerPrefs.SetString("LANGUAGE", "en");
        PlayerPrefs.Save();
        GetComponent<AudioSource>().Play();
        Invoke("Decide", 2);
        GetComponent<Button>().interactable = false;
    }
    void Decide()
    {
        SceneManager.LoadScene("SelectWay");
    }

}

/*
 * Each title button plays its click sound, disables itself, and after one second runs its action:
 * loading a scene, requesting a review, or quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleButtonManager : MonoBehaviour
{
    public void StartButton()
    {
        //音を鳴らす
        GetComponent<AudioSource>().Play();
        // Invoke finds the method by its name string, so renaming Start1 breaks this without a
        // compile error. The one-second delay gives the sound time to play before the scene loads.
        Invoke("Start1",1.0f);
        gameObject.GetComponent<Button>().interactable = false;
    }

    public void SkillTreeButton()
    {
        GetComponent<AudioSource>().Play();
        Invoke("SkillTree",1.0f);
        gameObject.GetComponent<Button>().interactable = false;
    }

    public void ReviewButton()
    {
        GetComponent<AudioSource>().Play();
        Invoke("Review", 1.0f);
        gameObject.GetComponent<Button>().interactable = false;
    }

    public void EndButton()
    {
        GetComponent<AudioSource>().Play();
        Invoke("End", 1.0f);
        gameObject.GetComponent<Button>().interactable = false;
        // Saves preferences right away, before the delayed quit.
        PlayerPrefs.Save();
    }

    void Start1()
    {
        SceneManager.LoadScene("Start1");
    }

    void SkillTree()
    {
        SceneManager.LoadScene("SkillTree");
    }

    void Review()
    {
        ReviewManager.Instance.RequestReview();
    }

    void End()
    {
        Application.Quit();
    }
}

/*
 * Toggles pause. The first call sets timeScale to 0 and moves ptext 5 units above the button; the
 * next restores timeScale 1 and moves ptext 10 units up. The click sound plays both times.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    
    private bool pausing;
    public GameObject ptext;

    void start()
    {
        pausing = false;
    }

    public void PauseGame()
    {
        if (!pausing)
        {
            Time.timeScale = 0;
            pausing = true;
            ptext.transform.position = transform.position + new Vector3(0, 5, 0);
            GetComponent<AudioSource>().Play();
        }
        else
        {
            Time.timeScale = 1;
            pausing = false;
            ptext.transform.position = transform.position + new Vector3(0, 10, 0);
            GetComponent<AudioSource>().Play();
        }


    }


}

/*
 * Lets any code switch five UI buttons on or off through static request flags. Update applies
 * those flags on the next frame and then clears them. Because the flags are static, the first
 * instance whose Update runs consumes every request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectButtonManager : MonoBehaviour
{
    public Button firebutton;
    public Button icebutton;
    public Button thunderbutton;
    public Button backbutton;
    public Button decidebutton;
    static bool inactive;
    static bool bdactive;
    static bool active;

    public static void Inactive()
    {
        inactive = true;
    }
    public static void BDactive()
    {
        bdactive = true;
    }
    public static void Active()
    {
        active = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Clears any requests made before this object starts, so calls from earlier scripts' Start
        // may be lost.
        inactive = false;
        bdactive = false;
        active = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The disable block runs before the two enable blocks. If Inactive and BDactive are
        // requested in the same frame, back and decide end up enabled while the three element
        // buttons stay disabled.
        if (inactive)
        {
            firebutton.interactable = false;
            icebutton.interactable = false;
            thunderbutton.interactable = false;
            backbutton.interactable = false;
            decidebutton.interactable = false;
            inactive = false;
        }

        if (bdactive)
        {
            backbutton.interactable = true;
            decidebutton.interactable = true;
            bdactive = false;
        }

        if (active)
        {
            firebutton.interactable = true;
            icebutton.interactable = true;
            thunderbutton.interactable = true;
            active = false;
        }
    }
}

/*
 * Drives the magic selection screen. Start resets every saved stat to its starting value, looks up
 * the UI objects by name and lays out the buttons. Each magic button saves its attribute to
 * MAGIC_ATTRIBUTE, sets state to 1, 2 or 3, snapshots the current positions and starts a slide
 * animation. BackButton starts the reverse slide and returns state to 0. Update moves the working
 * coordinates each frame, then after one second snaps everything to a fixed layout and calls
 * SelectButtonManager.Active or BDactive. Every handler calls SelectButtonManager.Inactive first.
 * DecideMagic waits 1.5 seconds in Update and then loads the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SelectWayButton : MonoBehaviour
{
    /// <summary>
    /// Once this is true, Update only runs the countdown to the scene change and never animates
    /// again.
    /// </summary>
    bool decided;
    float delta;
    GameObject FireB;
    GameObject IceB;
    GameObject ThunderB;
    GameObject DecideB;
    GameObject BackB;
    GameObject Whatis;
    GameObject Name;
    GameObject about;
    string language;
    /// <summary>
    /// 0 means no selection; 1, 2 and 3 mean fire, ice and thunder. It is static, so it is shared
    /// by every instance.
    /// </summary>
    static int state;

    /// <summary>
    /// Marks a slide in progress and tracks its elapsed time. The slide always ends once
    /// changedelta passes one second.
    /// </summary>
    bool changing;
    float changedelta;

    /// <summary>
    /// Working x and y copies for the fire, ice, thunder, back, decide and Whatis objects. Update
    /// moves these values and writes them back as positions. GetPosition reloads them before each
    /// slide so it starts from where the objects actually are.
    /// </summary>
    float fpx;
    float fpy;
    float ipx;
    float ipy;
    float tpx;
    float tpy;
    float bpx;
    float bpy;
    float dpx;
    float dpy;
    float wpx;
    float wpy;

    /// <summary>
    /// Selects which forward slide runs, one per magic button.
    /// </summary>
    bool dfstate;
    bool distate;
    bool dtstate;

    /// <summary>
    /// Selects which backward slide runs. BackButton sets the one matching the current state.
    /// </summary>
    bool firestate;
    bool icestate;
    bool thunderstate;

    // Start is called before the first frame update
    void Start()
    {
        // ZANKI, NOW_ZANKI and MAISU are counts, saved as ints as PlayerSetthings reads them.
        PlayerPrefs.SetFloat("PLAYER_HP", 1.0f);
        PlayerPrefs.SetFloat("MAGIC_DAMAGE", 1.5f);
        PlayerPrefs.SetFloat("ATTACK_SPEED", 0.7f);
        PlayerPrefs.SetFloat("MOVE_SPEED", 2.5f);
        PlayerPrefs.SetInt("ZANKI", 3);
        PlayerPrefs.SetInt("NOW_ZANKI", 3);
        PlayerPrefs.SetFloat("LUCK", 0);
        PlayerPrefs.SetInt("MAISU", 1);
        PlayerPrefs.SetFloat("EMBERS", 0);
        PlayerPrefs.SetFloat("EXPLODE", 0);
        PlayerPrefs.SetFloat("BLOOD", 0);
        PlayerPrefs.SetFloat("GAIN", 0);
        PlayerPrefs.SetFloat("POISON", 0);
        PlayerPrefs.SetFloat("ICEBREAK", 0);
        PlayerPrefs.SetFloat("ICEFIELD", 0);
        PlayerPrefs.SetFloat("CHAINING", 0);
        PlayerPrefs.SetFloat("SPARKING", 0);
        PlayerPrefs.SetFloat("SCAPEGOAT", 0);
        PlayerPrefs.SetInt("PLAYER_LEVEL", 1);
        PlayerPrefs.SetInt("EXP", 0);
        PlayerPrefs.SetFloat("PLAYCOUNT",0);
        PlayerPrefs.Save();

        state = 0;
        decided = false;
        changing = false;
        delta = 0;
        changedelta = 0;

        // GameObject.Find only matches active objects by name. Each of these must exist and be
        // active when Start runs, because every later use dereferences them directly.
        FireB = GameObject.Find("FireButton");
        IceB = GameObject.Find("IceButton");
        ThunderB = GameObject.Find("ThunderButton");
        DecideB = GameObject.Find("DecideButton");
        BackB = GameObject.Find("BackButton");
        Whatis = GameObject.Find("WhatIs");
        Name = GameObject.Find("name");
        about = GameObject.Find("about");

        // Any value other than "en" keeps the current font. Only the Name text switches to the
        // built-in Arial font.
        language = PlayerPrefs.GetString("LANGUAGE", "jp");
        if (language == "en")
        {
            Name.GetComponent<Text>().font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        }
        dfstate = false;
        distate = false;
        dtstate = false;

        firestate = false;
        icestate = false;
        thunderstate = false;

        // The initial layout places the three magic buttons in a row at y 0, with back and decide
        // lower at y -6.2. Every later position keeps z at 90.
        FireB.transform.position = new Vector3(-4.7f, 0, 90);
        IceB.transform.position = new Vector3(0, 0, 90);
        ThunderB.transform.position = new Vector3(4.7f, 0, 90);
        BackB.transform.position = new Vector3(0, -6.2f, 90);
        DecideB.transform.position = new Vector3(4.7f, -6.2f, 90);
    }

    /// <summary>
    /// The order matters: state and changing are set and GetPosition snapshots the coordinates
    /// before the next Update starts moving them. The attribute is saved immediately, so
    /// DecideMagic only has to leave the screen.
    /// </summary>
    public void FireButton()
    {
        GetComponent<AudioSource>().Play();
        state = 1;
        changing = true;
        GetPosition();
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "fire");
        PlayerPrefs.Save();
        Debug.Log("state=" + state);
        dfstate = true;

        SelectButtonManager.Inactive();
        // Only "jp" and "en" are handled. Any other language leaves Name and about unchanged.
        if (language == "jp")
        {
            Name.GetComponent<Text>().text = "紅蓮の魔術師";
            about.GetComponent<Text>().text = "燃え盛る火を操る魔術師．三属性屈指の大火力であらゆる敵を力で圧倒する．初心者向け．";
        }
        else if (language == "en")
        {
            Name.GetComponent<Text>().text = "Fire Master";
            about.GetComponent<Text>().text = "You can master fire spell．Fire spell's power is highest of the other spells.For beginner.";
        }
        // Whatis is tinted to match the chosen magic: red here, cyan for ice, yellow for thunder.
        Whatis.GetComponent<Image>().color = new Color(1, 0, 0, 1);
    }
    /// <summary>
    /// Follows the same pattern as FireButton, with state 2 and the "ice" attribute.
    /// </summary>
    public void IceButton()
    {
        GetComponent<AudioSource>().Play();
        state = 2;
        changing = true;
        GetPosition();
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "ice");
        PlayerPrefs.Save();
        Debug.Log("state=" + state);
        distate = true;
        SelectButtonManager.Inactive();
        if (language == "jp")
        {
            Name.GetComponent<Text>().text = "氷結の魔女";
            about.GetComponent<Text>().text = "氷雪をつかさどる魔女．敵を凍らせることができる．中級者向け．";
        }
        else if (language == "en")
        {
            Name.GetComponent<Text>().text = "Ice Master";
            about.GetComponent<Text>().text = "You can master ice spell．Freeze enemies.For intermediate";
        }
        Whatis.GetComponent<Image>().color = new Color(0, 1, 1, 1);
    }
    /// <summary>
    /// Follows the same pattern with state 3. PlayerSetthings only treats "fire" specially, so
    /// "thunder" gets no damage multiplier there.
    /// </summary>
    public void ThunderButton()
    {
        GetComponent<AudioSource>().Play();
        state = 3;
        changing = true;
        GetPosition();
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "thunder");
        PlayerPrefs.Save();
        Debug.Log("state=" + state);
        dtstate = true;

        SelectButtonManager.Inactive();
        if (language == "jp")
        {
            Name.GetComponent<Text>().text = "閃光の奇術師";
            about.GetComponent<Text>().text = "全てを貫く稲妻をまとう奇術師．攻撃が敵を貫通する．初心者向け．";
        }
        else if (language == "en")
        {
            Name.GetComponent<Text>().text = "Thunder Master";
            about.GetComponent<Text>().text = "You can master thunder spell. Attack penetrates enemies. For beginner.";
        }
        Whatis.GetComponent<Image>().color = new Color(1, 1, 0, 1);
    }
    /// <summary>
    /// State is set to 0 inside the first matching branch, so the later checks fail and exactly one
    /// back slide starts. For example, state 1 sets firestate, and the checks at state 2 and 3 then
    /// see 0. With state already 0, only the sound plays. Any exception in the block is caught and
    /// ignored.
    /// </summary>
    public void BackButton()
    {
        GetComponent<AudioSource>().Play();
        Debug.Log("state:"+state);
        try
        {
            if (state == 1)
            {
                firestate = true;
                Debug.Log("firestate = true");
                Debug.Log("バック");
                state = 0;
                changing = true;
                GetPosition();
                SelectButtonManager.Inactive();
            }
            if (state == 2)
            {
                icestate = true;
                Debug.Log("icestate = true");
                Debug.Log("バック");
                state = 0;
                changing = true;
                GetPosition();
                SelectButtonManager.Inactive();
            }
            if (state == 3)
            {
                thunderstate = true;
                Debug.Log("thunderstate = true");
                Debug.Log("バック");
                state = 0;
                changing = true;
                GetPosition();
                SelectButtonManager.Inactive();
            }     
        }
        catch
        {

        }
    }
    /// <summary>
    /// The attribute was already saved by whichever magic button was pressed. If none was, the
    /// value saved before this screen remains.
    /// </summary>
    public void DecideMagic()
    {
        GetComponent<AudioSource>().Play();
        decided = true;
        Debug.Log("決定");
        PlayerPrefs.Save();
        SelectButtonManager.Inactive();
    }

    /// <summary>
    /// Reads the live x and y of each object into the working fields so the slide continues from
    /// the current layout.
    /// </summary>
    void GetPosition()
    {
        fpx = FireB.transform.position.x;
        fpy = FireB.transform.position.y;
        
        ipx = IceB.transform.position.x;
        ipy = IceB.transform.position.y;
        
        tpx = ThunderB.transform.position.x;
        tpy = ThunderB.transform.position.y;
        
        bpx = BackB.transform.position.x;
        bpy = BackB.transform.position.y;
        
        dpx = DecideB.transform.position.x;
        dpy = DecideB.transform.position.y;
        
        wpx = Whatis.transform.position.x;
        wpy = Whatis.transform.position.y;
    }
    void Update()
    {
        // Decided takes precedence, so a slide still in progress stops where it is once
        // DecideMagic is called.
        if (decided)
        {
            SelectButtonManager.Inactive();
            delta += Time.deltaTime;
            // Strictly more than 1.5 seconds, which is about 91 frames at 60 fps.
            if (delta > 1.5f)
            {
                delta = 0;
                SceneManager.LoadScene("Title");
            }
        }
        else if (changing)
        {
            if (dfstate)
            {
                // Fire was chosen. Ice and thunder drop at 30 units per second and clamp at -8.9,
                // which takes about 0.3 seconds from y 0. Back and decide rise at 5 per second
                // from -6.2 to -4.5, about 0.34 seconds. Whatis moves left at 45 per second until
                // x 2.2.
                ipy -= Time.deltaTime * 30;
                if (ipy <= -8.9f) ipy = -8.9f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                tpy -= Time.deltaTime * 30;
                if (tpy <= -8.9f) tpy = -8.9f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy += Time.deltaTime * 5;
                if (bpy >= -4.5f) bpy = -4.5f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy += Time.deltaTime * 5;
                if (dpy >= -4.5f) dpy = -4.5f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx -= Time.deltaTime * 45;
                if (wpx < 2.2f) wpx = 2.2f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }

            if (distate)
            {
                fpy -= Time.deltaTime * 30;
                if (fpy <= -8.9f) fpy = -8.9f;
                FireB.transform.position = new Vector3(fpx, fpy, 90);
                // Ice slides left at 20 per second from x 0 to -4.7, about 0.24 seconds, into the
                // slot fire vacated.
                ipx -= Time.deltaTime * 20;
                if (ipx <= -4.7f) ipx = -4.7f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                tpy -= Time.deltaTime * 30;
                if (tpy <= -8.9f) tpy = -8.9f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy += Time.deltaTime * 5;
                if (bpy >= -4.5f) bpy = -4.5f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy += Time.deltaTime * 5;
                if (dpy >= -4.5f) dpy = -4.5f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx -= Time.deltaTime * 45;                
                if (wpx < 2.2f) wpx = 2.2f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }

            if (dtstate)
            {
                fpy -= Time.deltaTime * 30;
                if (fpy <= -8.9f) fpy = -8.9f;
                FireB.transform.position = new Vector3(fpx, fpy, 90);
                ipy -= Time.deltaTime * 30;
                if (ipy <= -8.9f) ipy = -8.9f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                // Thunder slides left at 30 per second from 4.7 to -4.7, covering 9.4 units in
                // about 0.31 seconds.
                tpx -= Time.deltaTime * 30;
                if (tpx <= -4.7f) tpx = -4.7f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy += Time.deltaTime * 5;
                if (bpy >= -4.5f) bpy = -4.5f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy += Time.deltaTime * 5;
                if (dpy >= -4.5f) dpy = -4.5f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx -= Time.deltaTime * 45;
                if (wpx < 2.2f) wpx = 2.2f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }
            // These reverse slides undo the forward ones: hidden magic buttons rise back to y 0,
            // back and decide return to -6.2, and Whatis moves right until x 16.
            if (firestate)
            {
                ipy += Time.deltaTime * 30;
                if (ipy >= 0f) ipy = 0f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                tpy += Time.deltaTime * 30;
                if (tpy >= 0f) tpy = 0f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy -= Time.deltaTime * 5;
                if (bpy <= -6.20f) bpy = -6.20f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy -= Time.deltaTime * 5;
                if (dpy <= -6.20f) dpy = -6.20f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx += Time.deltaTime * 45;
                if (wpx > 16f) wpx = 16f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }
            if(icestate)
            {
                fpy += Time.deltaTime * 30;
                if (fpy >= 0f) fpy = 0f;
                FireB.transform.position = new Vector3(fpx, fpy, 90);
                // Ice returns to x 0 at 15 per second, about 0.31 seconds from -4.7.
                ipx += Time.deltaTime * 15;
                if (ipx >= 0f) ipx = 0f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                tpy += Time.deltaTime * 30;
                if (tpy >= 0f) tpy = 0f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy -= Time.deltaTime * 5;
                if (bpy <= -6.20f) bpy = -6.20f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy -= Time.deltaTime * 5;
                if (dpy <= -6.20f) dpy = -6.20f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx += Time.deltaTime * 45;
                if (wpx > 16f) wpx = 16f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }
            if(thunderstate)
            {
                fpy += Time.deltaTime * 30;
                if (fpy >= 0f) fpy = 0f;
                FireB.transform.position = new Vector3(fpx, fpy, 90);
                ipy += Time.deltaTime * 30;
                if (ipy >= 0f) ipy = 0f;
                IceB.transform.position = new Vector3(ipx, ipy, 90);
                // Thunder returns to x 4.7 at 30 per second.
                tpx += Time.deltaTime * 30;
                if (tpx >= 4.7f) tpx = 4.7f;
                ThunderB.transform.position = new Vector3(tpx, tpy, 90);
                bpy -= Time.deltaTime * 5;
                if (bpy <= -6.20f) bpy = -6.20f;
                BackB.transform.position = new Vector3(bpx, bpy, 90);
                dpy -= Time.deltaTime * 5;
                if (dpy <= -6.20f) dpy = -6.20f;
                DecideB.transform.position = new Vector3(dpx, dpy, 90);
                wpx += Time.deltaTime * 45;
                if (wpx > 16f) wpx = 16f;
                Whatis.transform.position = new Vector3(wpx, wpy, 90);
            }
            // After just over one second, all slide flags are cleared together, whichever slide
            // was running.
            changedelta += Time.deltaTime;
            if (changedelta > 1f)
            {
                changedelta = 0;
                changing = false;
                dfstate = false;
                distate = false;
                dtstate = false;
                firestate = false;
                icestate = false;
                thunderstate = false;
                // With no selection the buttons are re-enabled through Active; with a selection,
                // BDactive is called instead.
                if(state==0)
                {
                    SelectButtonManager.Active();
                }
                else
                {
                    SelectButtonManager.BDactive();
                }
                
                // Snapping to fixed coordinates makes the final layout exact regardless of frame
                // timing. For example, state 2 ends with ice at x -4.7 and fire hidden at y -8.9.
                if (state == 0)
                {
                    FireB.transform.position = new Vector3(-4.7f, 0, 90);
                    IceB.transform.position = new Vector3(0, 0, 90);
                    ThunderB.transform.position = new Vector3(4.7f, 0, 90);
                    BackB.transform.position = new Vector3(0, -6.2f, 90);
                    DecideB.transform.position = new Vector3(4.7f, -6.2f, 90);
                }
                if (state == 1)
                {
                    FireB.transform.position = new Vector3(-4.7f, 0, 90);
                    IceB.transform.position = new Vector3(0, -8.9f, 90);
                    ThunderB.transform.position = new Vector3(4.7f, -8.9f, 90);
                    BackB.transform.position = new Vector3(0, -4.5f, 90);
                    DecideB.transform.position = new Vector3(4.7f, -4.5f, 90);
                }
                if (state == 2)
                {
                    FireB.transform.position = new Vector3(-4.7f, -8.9f, 90);
                    IceB.transform.position = new Vector3(-4.7f, 0, 90);
                    ThunderB.transform.position = new Vector3(4.7f, -8.9f, 90);
                    BackB.transform.position = new Vector3(0, -4.5f, 90);
                    DecideB.transform.position = new Vector3(4.7f, -4.5f, 90);
                }
                if (state == 3)
                {
                    FireB.transform.position = new Vector3(-4.7f, -8.9f, 90);
                    IceB.transform.position = new Vector3(0, -8.9f, 90);
                    ThunderB.transform.position = new Vector3(-4.7f, 0, 90);
                    BackB.transform.position = new Vector3(0, -4.5f, 90);
                    DecideB.transform.position = new Vector3(4.7f, -4.5f, 90);
                }
                
                Debug.Log("変更完了");
            }
        }
    }
}

/*
 * Runs an opening sequence on a five-second clock. Each 5 s textnum goes up by one; on odd values
 * the next text prefab appears in the textbox for 4 s and the face sprite changes, and the branch
 * then adds one more so each line shows only once. The fire, ice and thunder marks appear together
 * with text6. After the last line, or 2 s after the first click, StartGame picks the next scene
 * from the saved player level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpManager : MonoBehaviour
{
    private float delta;
    private int textnum;
    private Vector3 textpos;

    public GameObject textbox;
    public GameObject text0;
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject text5;
    public GameObject text6;
    public GameObject text7;
    public GameObject text8;
    public GameObject text9;

    public GameObject face;
    private SpriteRenderer SR;
    public Sprite master1;
    public Sprite master2;
    public Sprite master3;
    public Sprite arisa1;
    public Sprite arisa2;
    public Sprite arisa3;

    public GameObject firemark;
    public GameObject icemark;
    public GameObject thundermark;

    private bool tapped;


    // Start is called before the first frame update
    void Start()
    {
        textpos = textbox.transform.position;
        SR = face.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each tick adds 1 and every odd branch adds another, so the odd values 1, 3, ... 17 each
        // come up once, 5 s apart: text1 at 5 s, text2 at 10 s, text9 at 45 s.
        delta += Time.deltaTime;
        if (delta > 5)
        {
            delta = 0;
            textnum++;
        }


        if (textnum == 1)
        {
            // The new text is placed at the textbox position, parented to it and given unit local
            // scale, so it takes on the box's scale.
            GameObject t = Instantiate(text1, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform; 
            t.transform.localScale = new Vector3(1, 1, 1);
            // text0 is the line already in the scene; the first spawned line replaces it.
            Destroy(text0);
            // A line lives 4 s, which leaves a 1 s gap before the next line at the following tick.
            Destroy(t, 4);
            SR.sprite = arisa1;
            textnum++;
        }
        else if (textnum == 3)
        {
            GameObject t = Instantiate(text2, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform; 
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = master1;
            textnum++;
        }
        else if (textnum == 5)
        {
            GameObject t = Instantiate(text3, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = master2;
            textnum++;
        }
        else if (textnum == 7)
        {
            // text4 keeps the face sprite from the previous line.
            GameObject t = Instantiate(text4, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            textnum++;
        }
        else if (textnum == 9)
        {
            GameObject t = Instantiate(text5, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = master1;
            textnum++;
        }
        else if (textnum == 11)
        {
            GameObject t = Instantiate(text6, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = master2;

            // The three marks are placed 6 units apart, 3 units above this object, and each lives
            // 3 s.
            GameObject fm = Instantiate(firemark, transform.position + new Vector3(-6, 3, 0), Quaternion.identity);
            Destroy(fm, 3);

            GameObject im = Instantiate(icemark, transform.position + new Vector3(0, 3, 0), Quaternion.identity);
            Destroy(im, 3);

            GameObject tm = Instantiate(thundermark, transform.position + new Vector3(6, 3, 0), Quaternion.identity);
            Destroy(tm, 3);

            textnum++;
        }
        else if (textnum == 13)
        {
            GameObject t = Instantiate(text7, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = arisa2;
            textnum++;
        }
        else if (textnum == 15)
        {
            GameObject t = Instantiate(text8, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            Destroy(t, 4);
            SR.sprite = master3;
            textnum++;
        }
        else if (textnum == 17)
        {
            // The last line has no lifetime and stays until the scene changes.
            GameObject t = Instantiate(text9, textpos, Quaternion.identity);
            t.transform.parent = textbox.transform;
            t.transform.localScale = new Vector3(1, 1, 1);
            SR.sprite = arisa3;
            textnum++;
        }
        else if (textnum > 20)
        {
            StartGame();
        }

        // The first click skips the sequence: it plays the tap sound and calls StartGame after 2
        // s. tapped stops later clicks from scheduling it again, but the timed path can still
        // reach StartGame first.
        if (!tapped && Input.GetMouseButtonDown(0))
        {
            GetComponent<AudioSource>().Play();
            Invoke("StartGame", 2);
            tapped = true;
        }
    }

    void StartGame()
    {
        // A saved level above 1 goes to the Title scene; with no saved level (default 1) the
        // player goes to LanguageScene first.
        int clevel = PlayerPrefs.GetInt("PLAYER_LEVEL", 1);
        Debug.Log("lv" + clevel);
        if(clevel > 1)
        {
            SceneManager.LoadScene("Title");
        }
        else
        {
            SceneManager.LoadScene("LanguageScene");
        }
        
    }
}

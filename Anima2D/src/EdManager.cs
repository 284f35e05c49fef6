/*
 * Plays an ending conversation on a five-second clock. Every 5 seconds textnum goes up by one, and
 * each odd value puts the next text prefab under textbox and swaps the face sprite. The same
 * branch then adds one more, so each line is shown once. After the last line the end panel fades
 * in. The scene then goes to Result, either on its own or 2 seconds after the first allowed tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EdManager : MonoBehaviour
{
    float delta;
    /// <summary>
    /// Current step of the conversation: even values are waits between lines, and odd values
    /// trigger a line.
    /// </summary>
    int textnum;
    Vector3 textpos; //テキスト配置位置
    public GameObject textbox; //配置するパネル本体
    public GameObject text0; //0番目のテキストオブジェクト（指定の時間で破棄）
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
    SpriteRenderer SR;
    public Sprite master1;
    public Sprite master2;
    public Sprite master3;
    public Sprite master4;
    public Sprite arisa1;
    public Sprite arisa2;

    public GameObject endpanel;
    float enddelta;

    bool tapped; //タップ判定

    // Start is called before the first frame update
    void Start()
    {
        textpos = textbox.transform.position;
        SR = face.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // delta is reset to 0 rather than reduced by 5, so any time past the 5 seconds is dropped.
        delta += Time.deltaTime;
        if (delta > 5)
        {
            delta = 0;
            textnum++;
        }

        // Trace: at 5 s textnum becomes 1, text1 is shown and it becomes 2. At 10 s it becomes 3,
        // text2 is shown and it becomes 4. Line n therefore appears at 5n seconds.
        if(textnum == 1)
        {
            var temp = Instantiate(text1, textpos, Quaternion.identity);
            //配置の親オブジェクトの位置に移動、親オブジェクト指定
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);

            // text0 is the line already in the scene at start, removed when text1 appears.
            Destroy(text0); //次のテキスト配置と同時にもし残っていたら破棄
            // Each line lives 4 of its 5 seconds, so the box is empty for about a second before
            // the next one.
            Destroy(temp, 4); //4秒で破棄

            SR.sprite = master1; //１人目の描画
            textnum++;
        }
        else if(textnum == 3)
        {
            var temp = Instantiate(text2, textpos, Quaternion.identity);
            //配置の親オブジェクトの位置に移動、親オブジェクト指定
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4); //4秒で破棄

            SR.sprite = arisa1; //2人目の描画
            textnum++;
        }
        else if (textnum == 5)
        {
            var temp = Instantiate(text3, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = master1; //１人目の描画
            textnum++;
        }
        else if (textnum == 7)
        {
            var temp = Instantiate(text4, textpos, Quaternion.identity);
            //配置の親オブジェクトの位置に移動、親オブジェクト指定
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = arisa2; //2人目の描画
            textnum++;
        }
        else if (textnum == 9)
        {
            var temp = Instantiate(text5, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = master3;
            textnum++;
        }
        else if (textnum == 11)
        {
            var temp = Instantiate(text6, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = arisa2;
            textnum++;
        }
        else if (textnum == 13)
        {
            var temp = Instantiate(text7, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = master4;
            textnum++;
        }
        else if (textnum == 15)
        {
            var temp = Instantiate(text8, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            Destroy(temp, 4);

            SR.sprite = arisa1;
            textnum++;
        }
        else if (textnum == 17)
        {
            var temp = Instantiate(text9, textpos, Quaternion.identity);
            temp.transform.parent = textbox.transform;
            // text9 gets no timed Destroy, so the last line stays until the scene changes.
            temp.transform.localScale = new Vector3(1, 1, 1);

            SR.sprite = master4;
            textnum++;
        }
        else if(textnum > 18) //最後のテキスト以降は徐々に暗くなりまーす
        {
            // The fade starts when textnum reaches 19 at 50 s. Alpha grows by a tenth per second
            // and reaches 1 about 10 s later.
            enddelta += (Time.deltaTime) / 10;
            endpanel.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, enddelta);
        }

        // textnum reaches 26 after seven more 5-second steps, about 85 s after start.
        if (textnum > 25)
            StartGame();

        // textnum is already 4 in the frame it reaches 3, so taps count from about 10 s on. The
        // tapped flag stops later taps from replaying the sound or queueing more loads.
        if (textnum > 2 && !tapped && Input.GetMouseButtonDown(0))
        {
            GetComponent<AudioSource>().Play();
            Invoke("StartGame", 2);
            // Shows the end panel at full opacity at once, covering the fade during the 2-second
            // wait.
            endpanel.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            tapped = true;
        }
    }

    void StartGame()
    {
        SceneManager.LoadScene("Result");
    }
}

/*
 * Keeps the player's life, draws it as a coloured gauge, and runs death, lost lives, respawn and
 * stage-clear scene changes. Start caches the player and its Rigidbody2D, reads HP and
 * regeneration from PlayerSetthings and saves nowstage as "STAGE". Each unpaused Update drains
 * life while falling or after a time-over, regenerates it, and on reaching zero starts a
 * four-second death timer that spends a life. DecreaseHp, BloodDamage and LifePortion change life
 * between frames, and KillBoss starts a timed Invoke chain that ends in another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    float span = 1f;

    /// <summary>
    /// HP setting reread every Update; it caps regeneration and divides life for the gauge.
    /// </summary>
    float playerhp;
    public GameObject hpGage;
    /// <summary>
    /// Current life; it may drop below zero during the fall drain or a hit, and death is only
    /// detected in Update.
    /// </summary>
    float life;
    /// <summary>
    /// Base for the regeneration rate; LifePortion resets it to the current HP setting.
    /// </summary>
    float maxlife;

    public GameObject GageFrame;
    bool muteki = false;
    float delta;
    GameObject player;
    public GameObject Damaged;
    Rigidbody2D rigid2D;
    public Animator animator;

    bool dead = false;

    public Button[] buttons;

    int length;
    float deathdelta;

    public GameObject BloodPrefab;
    float gain;
    bool gainflag;

    public GameObject ScapeGoatPrefab;
    public GameObject ScapeGroundPrefab;

    public GameObject ClearText;
    public GameObject ClearWarpPrefab;
    public GameObject ClearWindPrefab;


    /// <summary>
    /// Static so TimeOver can set it without an instance; Start clears it for each scene.
    /// </summary>
    public static bool timeoverFlag;

    /// <summary>
    /// Saved as "STAGE" in Start and read back by Alive to pick the scene to reload.
    /// </summary>
    public int nowstage;


    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        playerhp = PlayerSetthings.PlayerHP();//Player HPの値を取得し初期化(設定した値にする)
        life = PlayerSetthings.PlayerHP();
        maxlife = life;
        rigid2D = player.GetComponent<Rigidbody2D>();
        gain = PlayerSetthings.Gain();
        // Regeneration is switched on only for a positive gain; zero or negative gain leaves life
        // untouched by Update.
        if (gain > 0)
        {
            gainflag = true;
        }
        else
        {
            gainflag = false;
        }
        timeoverFlag = false;
        PlayerPrefs.SetInt("STAGE", nowstage);
        PlayerPrefs.Save();
        dead = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0)
        {
            if (dead == false)
            {
                // Below y -10 or after a time-over, life shrinks by 20% and then by 0.05 each
                // frame; the constant term is what lets it reach zero, since scaling alone never
                // would. Starting from 1 it goes 0.75, 0.55, 0.39 and passes zero on the eighth
                // frame.
                if (player.transform.position.y < -10 || timeoverFlag == true)
                {
                    life *= 0.8f;
                    life -= 0.05f;
                }
                if (life <= 0)
                {
                    // dead is set first so this block runs once; from the next frame the else
                    // branch runs the death timer instead.
                    dead = true;
                    ScoreManager.StopTime();
                    animator.SetTrigger("DeathTrigger");
                    Debug.Log("life" + life.ToString());
                    Debug.Log("あなたは死にました");
                    player.tag = "none";

                    // Every button in the array is moved far out of view so it can't be pressed
                    // during the death sequence.
                    length = buttons.Length;
                    for (int i = 0; i < length; i++)
                    {
                        buttons[i].transform.position = new Vector3(-100, -100, 0);
                    }
                    BGMController.DeathBGM();
                }
                // Regeneration runs every unpaused frame. For example, gain 1 and maxlife 100 add
                // 0.02 per frame, up to the current HP setting, as a potion heals.
                if (life > 0 && gainflag == true)
                {
                    life += gain * maxlife / 5000;
                    if (playerhp < life)
                    {
                        life = playerhp;
                    }
                }
            }
            else
            {
                // Counts seconds since death; after 4 s one life is spent. For example 3 remaining
                // lives become 2, are saved as NOW_ZANKI and the stage restarts, while 1 becomes
                // 0, the count is refilled to the full Zanki value and the Result scene loads.
                deathdelta += Time.deltaTime;
                if (deathdelta > 4f)
                {
                    deathdelta = 0;

                    int zanki = PlayerSetthings.NowZanki();//残機取得
                    zanki--;//死んだので残機を１減らす
                    Debug.Log("zanki" + zanki);
                    if (zanki <= 0)
                    {
                        Debug.Log("残機０");  //zankiの設定値を０にして終了(エンディングにする)
                        int allzanki = PlayerSetthings.Zanki();
                        PlayerPrefs.SetInt("NOW_ZANKI", allzanki);
                        PlayerPrefs.Save();
                        SceneManager.LoadScene("Result");
                    }
                    else
                    {
                        PlayerPrefs.SetInt("NOW_ZANKI", zanki);//残機を設定値にして
                        PlayerPrefs.Save();
                        Alive();    //再生
                    }
                }

            }

            //一回のダメージで死なない用に一定時間無敵にしような
            if (muteki == true)
            {
                // Runs whether or not the player is dead; with span 1, a second hit within one
                // second of the first is ignored.
                delta += Time.deltaTime;
                if (delta > span)
                {
                    delta = 0f;
                    muteki = false;

                }
            }
            playerhp = PlayerSetthings.PlayerHP();

            hpGage.GetComponent<Image>().fillAmount = life / playerhp;
            // Below 20% of the HP setting the gauge turns red, below 50% orange, otherwise green;
            // life 30 of 100 gives 0.3 and the orange colours.
            if (life / playerhp < 0.2)
            {
                hpGage.GetComponent<Image>().color = new Color(0.8f, 0f, 0f, 1f);
                GageFrame.GetComponent<Image>().color = new Color(0.6f, 0f, 0.0f, 1f);
            }
            else if (life / playerhp < 0.5)
            {
                hpGage.GetComponent<Image>().color = new Color(0.8f, 0.5f, 0.0f, 1f);
                GageFrame.GetComponent<Image>().color = new Color(0.6f, 0.45f, 0.0f, 1f);
            }
            else
            {
                hpGage.GetComponent<Image>().color = new Color(0f, 0.7f, 0.0f, 1f);
                GageFrame.GetComponent<Image>().color = new Color(0f, 0.85f, 0.0f, 1f);
            }
        }

    }

    //Player被弾時のダメージ処理ができる。
    public void DecreaseHp(float damage, int direction)
    {

        // While invulnerable the hit is dropped completely: no sound, knockback or life loss.
        if (muteki == false)
        {
            GetComponent<AudioSource>().Play();
            GameObject effect = Instantiate(Damaged);

            effect.transform.position = player.transform.position;
            // Velocity is zeroed first so the knockback doesn't add to the current motion;
            // direction picks the side, and the forces use this object's right and up axes, not
            // the player's.
            rigid2D.velocity = Vector3.zero;
            rigid2D.AddForce(transform.right * direction * 250);
            rigid2D.AddForce(transform.up * 250);
            animator.SetTrigger("DamageTrigger");
            // Life can fall to or below zero here; death handling follows in the next Update.
            life -= damage;
            muteki = true;
            Debug.Log(damage.ToString() + "ダメージを受けた");
            Debug.Log("残りライフ" + life.ToString());
        }
        else
        {
            Debug.Log("無敵状態");
        }

    }
    public void BloodDamage(float damage)
    {
        GameObject effect = Instantiate(BloodPrefab);

        effect.transform.position = player.transform.position;
        life -= damage;

        // Self-inflicted damage is clamped so it can never kill; it also bypasses invulnerability
        // and knockback.
        if (life <= 0)
        {
            life = 0.001f;
        }
        Debug.Log(damage.ToString() + "自傷ダメージを受けた");
        Debug.Log("残りライフ" + life.ToString());

    }
    public void ScapeGoat(Vector3 position)
    {
        // Random.Range with ints excludes the upper bound, so the player lands 1 to 4 units left
        // and 1 or 2 units above the given position, with a short-lived ground piece 2 units
        // below.
        player.transform.position = position + new Vector3(Random.Range(-4, 0), Random.Range(1, 3), 0);
        GameObject effect = Instantiate(ScapeGoatPrefab, player.transform.position, Quaternion.identity);
        Destroy(effect, 0.5f);
        GameObject scape = Instantiate(ScapeGroundPrefab, player.transform.position + new Vector3(0, -2, 0), Quaternion.identity);
        Destroy(scape, 1.0f);
    }

    public void LifePortion(float heal)
    {
        life += heal;
        // The cap is the current HP setting, and maxlife is reset to it, which also changes the
        // regeneration rate used in Update.
        maxlife = PlayerSetthings.PlayerHP();
        if (maxlife < life)
        {
            life = maxlife;
        }
    }

    //タイムオーバー時のPlayer死亡用
    public static void TimeOver()
    {
        // Only flags are set here; Update then drains life each frame as for a fall, and
        // PlayerController plays the death animation.
        timeoverFlag = true;
        PlayerController.DeadFlag = true;
    }

    private void Alive()
    {
        // Only stages 1–6 have a start scene here. Any other value loads nothing.
        int stage = PlayerPrefs.GetInt("STAGE", 1);
        Debug.Log("stage" + stage);
        if (stage == 1)
        {
            SceneManager.LoadScene("Start1");
        }
        else if (stage == 2)
        {
            SceneManager.LoadScene("Start2");
        }
        else if (stage == 3)
        {
            SceneManager.LoadScene("Start3");
        }
        else if (stage == 4)
        {
            SceneManager.LoadScene("Start4");
        }
        else if (stage == 5)
        {
            SceneManager.LoadScene("Start5");
        }
        else if (stage == 6)
        {
            SceneManager.LoadScene("Start6");
        }

    }
    //タイミング調整が容易なため残しておく
    public void KillBoss(float sec, string scene)
    {
        ScoreManager.TimeToScore();
        ClearText.transform.position = new Vector3(player.transform.position.x, 0, 0);
        ScoreManager.StopTime();
        // scene is the name of one of the private StartN methods below, such as "Start3", called
        // after sec seconds.
        Invoke(scene, sec);

    }
    public bool IsDead()
    {
        return dead;
    }
    /// <summary>
    /// Each StartN and waitN pair ends a stage the same way: spawn the clear effects at the player,
    /// move the player 10000 units up out of view, and load the matching start scene three seconds
    /// later through waitN.
    /// </summary>
    private void Start2()
    {
        CameraController.ClearCamera();
        int score = PlayerPrefs.GetInt("NOWSCORE", 0);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.Save();
        Instantiate(ClearWindPrefab, player.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        Instantiate(ClearWarpPrefab, player.transform.position + new Vector3(0, -0.1f, 0), Quaternion.identity);
        player.transform.position += new Vector3(0f, 10000, 0);
        Invoke("wait2", 3f);
    }
    private void wait2()
    {

        SceneManager.LoadScene("Start2");
    }
    private void Start3()
    {
        CameraController.ClearCamera();
        int score = PlayerPrefs.GetInt("NOWSCORE", 0);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.Save();
        Instantiate(ClearWindPrefab, player.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        Instantiate(ClearWarpPrefab, player.transform.position + new Vector3(0, -0.1f, 0), Quaternion.identity);
        player.transform.position += new Vector3(0f, 10000, 0);
        Invoke("wait3", 3f);
    }
    private void wait3()
    {

        SceneManager.LoadScene("Start3");
    }
    private void Start4()
    {
        CameraController.ClearCamera();
        int score = PlayerPrefs.GetInt("NOWSCORE", 0);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.Save();
        Instantiate(ClearWindPrefab, player.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        Instantiate(ClearWarpPrefab, player.transform.position + new Vector3(0, -0.1f, 0), Quaternion.identity);
        player.transform.position += new Vector3(0f, 10000, 0);
        Invoke("wait4", 3f);
    }
    private void wait4()
    {

        SceneManager.LoadScene("Start4");
    }
    private void Start5()
    {
        CameraController.ClearCamera();
        int score = PlayerPrefs.GetInt("NOWSCORE", 0);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.Save();
        Instantiate(ClearWindPrefab, player.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        Instantiate(ClearWarpPrefab, player.transform.position + new Vector3(0, -0.1f, 0), Quaternion.identity);
        player.transform.position += new Vector3(0f, 10000, 0);
        Invoke("wait5", 3f);
    }
    private void wait5()
    {

        SceneManager.LoadScene("Start5");
    }
    private void Start6()
    {
        CameraController.ClearCamera();
        Boss5Camera.ClearCamera();
        int score = PlayerPrefs.GetInt("NOWSCORE", 0);
        PlayerPrefs.SetInt("NOWSCORE", score);
        PlayerPrefs.Save();
        Instantiate(ClearWindPrefab, player.transform.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        Instantiate(ClearWarpPrefab, player.transform.position + new Vector3(0, -0.1f, 0), Quaternion.identity);
        player.transform.position += new Vector3(0f, 10000, 0);
        Invoke("wait6", 3f);
    }
    private void wait6()
    {

        SceneManager.LoadScene("Start6");
    }

}

/*
 * Drives a boss enemy that faces the player, runs a timed cycle of attacks and teleports, takes
 * elemental damage from tagged trigger colliders, and ends the stage when it dies. Update turns
 * the boss toward the player and advances the span/action state machine. It also reopens the hit
 * window, thaws freezes and drains poison. OnTriggerEnter2D lowers hp by tag and sets the
 * damageinterval/damagecheck pair that Update later clears. Player stats come from
 * PlayerSetthings, while contact damage, scapegoat saves and the boss clear go through the object
 * named GameManager. Every killing path adds score, spawns a hit effect and three explosions,
 * plays a sound, calls Cleard and destroys the boss.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss3 : MonoBehaviour
{
    /// <summary>
    /// Score handed to ScoreManager.KillScore on any of the death paths.
    /// </summary>
    public int exp;

    //体力関連
    public Canvas canvas;  // エネミー頭上のキャンバス
    private Slider slider; // HPバー
    /// <summary>
    /// The inspector value is both starting and maximum health: Start copies it into the bar's
    /// maxValue, and every hit lowers it from there.
    /// </summary>
    public float hp;
    /// <summary>
    /// damagecheck and delta form the hit cooldown: a damaging trigger sets damagecheck, Update
    /// adds frame time to delta, and after more than 0.05 s both reset and damageinterval opens
    /// again.
    /// </summary>
    private bool damagecheck;
    private float delta;
    /// <summary>
    /// Hit effects by element: HitF for fire, embers and fire explosions, HitI for ice hits and
    /// poison deaths, HitT for thunder, chains and sparking.
    /// </summary>
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;

    /// <summary>
    /// Three explosions spawned on death at offsets (+0.5, -0.5), (-1, +1) and (+1, +1) from the
    /// boss, each destroyed after 5 s.
    /// </summary>
    public GameObject bakuhatuPrefab;
    public GameObject bakuhatuPrefab2;
    public GameObject bakuhatuPrefab3;

    //移動関連
    private float nowspeed;
    public float moveforce = 1f;
    /// <summary>
    /// While true, Update skips facing and the whole attack cycle, so span stops counting and the
    /// boss neither turns nor attacks, and OnTriggerStay2D deals no contact damage.
    /// </summary>
    private bool frozen;//凍っているか
    /// <summary>
    /// An ice hit with the icefield stat above zero overwrites this with that stat, so later
    /// freezes last that many seconds.
    /// </summary>
    public float freezetime = 2f;//凍る時間
    /// <summary>
    /// Seconds spent frozen so far; it resets only on thaw, so a new freeze while already frozen
    /// does not lengthen the current one.
    /// </summary>
    public float melttime;
    public Animator animator;

    //攻撃
    private GameObject player;//プレイヤーのオブジェクト
    /// <summary>
    /// Open means the next gated trigger counts; each such hit closes it until the damagecheck
    /// timer in Update reopens it.
    /// </summary>
    bool damageinterval = true;//ダメージ間隔
    /// <summary>
    /// Read once in Start, so fire, ice and thunder hits use the stat as it was when the boss
    /// appeared, while the other tags re-read their stats on every hit.
    /// </summary>
    private float magicdamage;//ダメージ
    public float attackdamage;//攻撃ダメージ
    /// <summary>
    /// Side of the player passed to GameManager.DecreaseHp: -1 when the player is left of the boss,
    /// 1 otherwise.
    /// </summary>
    private int direction;

    //設置物関連
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;

    //状態異常関連
    public GameObject poisonPrefab;
    /// <summary>
    /// Poison stat read on the latest ice hit; each later ice hit overwrites it, and Update drains
    /// hp from it every frame once poisoned is set.
    /// </summary>
    private float poison;
    private bool poisoned;
    public GameObject poisondeath;

    //通常攻撃
    public GameObject attackprefab;
    public GameObject attackprefab2;
    public GameObject attackprefab3;

    /// <summary>
    /// Static, so it is shared by every Boss3 instance and B1lookat returns whichever instance
    /// wrote last: -1 with the player to the left, 1 otherwise.
    /// </summary>
    private static int lookat;

    private float danger;//危機判定
    private float dangeraction;//危機判定より行動しやすい
    private bool alert;//危機判定時は遠距離攻撃を行わない

    /// <summary>
    /// Seconds since the last cycle step. A step fires once span passes 4, and the teleport steps
    /// set it to 3 so they follow about 1 s apart.
    /// </summary>
    private float span;//行動間隔
    /// <summary>
    /// Cycle state: 0 and 1 are thrown attacks that end with the boss moved away, 2 spawns
    /// attackprefab3 in place, -1 shows the reappear effect, -2 teleports back, and -3 waits for
    /// the next random pick.
    /// </summary>
    private int action;//行動番号

    public GameObject bornprefab;//ボス1種の出現エフェクト
    /// <summary>
    /// Chosen at the -1 step and reused at the -2 step, so the boss lands where the effect was
    /// shown.
    /// </summary>
    private Vector3 bornposition;//出現位置

    /// <summary>
    /// Cleard moves entries 0 to 4, so the array needs at least five buttons.
    /// </summary>
    public Button[] controlbutton;

    // Start is called before the first frame update
    void Start()
    {
        // nowspeed starts at the full moveforce and is set back to it on thaw.
        nowspeed = moveforce;
        // Searches only the direct children of the canvas; if several are named Slider, the last
        // one found is kept.
        foreach (Transform transform in canvas.transform)
        {
            if (transform.name == "Slider")
            {
                //HPバーをアタッチ
                slider = transform.GetComponent<Slider>();
            }
        }
        //最大値設定
        slider.maxValue = hp;
        //現在値
        slider.value = hp;

        //プレイヤーオブジェクトを探す
        player = GameObject.FindGameObjectWithTag("Player");

        magicdamage = PlayerSetthings.MagicDamage();

        poisoned = false;

        // span 0 with action 0 means the first unfrozen Update runs attack 0 straight away, before
        // any 4 s wait.
        span = 0;
        action = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // With timeScale at 0 nothing here runs, so the cycle, the hit cooldown, thawing and
        // poison all stop together.
        if(Time.timeScale != 0) 
        {
            //ポーズ中は移動しない
            if (frozen == false)
            {
                //プレイヤと敵の座標の距離を比較して、左右を変える
                if (player.transform.position.x < this.transform.position.x)
                {
                    // With the player to the left, lookat -1 gives an x scale of 5, and with the
                    // player to the right, lookat 1 gives -5. The bar's x scale is set to 2 and -2
                    // in the matching cases.
                    lookat = -1;
                    if (!frozen)//凍り状態じゃないとき
                    {
                        //見た目を反転
                        this.transform.localScale = new Vector3(5 * -lookat, 5, 1);
                        slider.transform.localScale = new Vector3(2, 2, 1);
                    }
                }
                else
                {
                    lookat = 1;
                    this.transform.localScale = new Vector3(5 * -lookat, 5, 1);
                    slider.transform.localScale = new Vector3(-2, 2, 1);
                }
                //生成間隔
                span += Time.deltaTime;
                //攻撃がいつもランダムだと怪しいので、規則化
                if (span > 4)
                {
                    // At this point action is 0, 1 or 2 only in the frame it was picked. Those
                    // branches change action in that same frame, so the checks below only see -1,
                    // -2 or -3.
                    span = 0;//リセット

                    if (action == -1)
                    {
                        // Random.Range with int arguments excludes the top value, so x is one of
                        // -5 to 4, while y is fixed at -3.3.
                        bornposition = new Vector3(Random.Range(-5, 5), -3.3f, 0);
                        // Shown at the spot the boss will reappear, one step before the teleport.
                        GameObject bn = Instantiate(bornprefab, bornposition, Quaternion.identity);
                        Destroy(bn, 2);

                        action = -2;
                        span = 3;
                        // Returning ends this Update early, so the hit cooldown, thaw and poison
                        // drain all skip this frame.
                        return;
                    }

                    if (action == -2)
                    {
                        // Brings the boss back from where attack 0 or 1 moved it, ending the
                        // vanish.
                        this.transform.position = bornposition;
                        action = -3;
                        span = 3;
                        return;
                    }

                    // Int overload, so 0, 1 or 2, each with a one-third chance.
                    action = Random.Range(0, 3);
                }

                if (action == 0)
                {
                    GameObject bn = Instantiate(bornprefab, this.transform.position, Quaternion.identity);
                    Destroy(bn, 1);

                    //攻撃判定のオブジェクトを生成し前方に飛ばす →リジッドボディ?
                    GameObject attack = Instantiate(attackprefab, this.transform.position + new Vector3(-lookat * 2, -4, 0), Quaternion.identity);
                    attack.transform.localScale = new Vector3(-4 * lookat, 4, 0);
                    Destroy(attack, 2);
                    // Pushed up by 950 and sideways by 300 to 499 times lookat; with no rotation,
                    // lookat 1 pushes toward +x, the side the player is on.
                    attack.GetComponent<Rigidbody2D>().AddForce(transform.up * 950);
                    attack.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(300, 500) * lookat);

                    // Subtracting (0, -100, 0) adds 100 to y, putting the boss far above the
                    // arena; it stays there until the -2 step moves it to bornposition.
                    this.transform.position -= new Vector3(0, -100, 0);//退避
                    action = -1;
                }
                else if (action == 1)
                {
                    GameObject bn = Instantiate(bornprefab, this.transform.position, Quaternion.identity);
                    Destroy(bn, 1);

                    //攻撃判定のオブジェクトを生成し前方に飛ばす →リジッドボディ?
                    GameObject attack = Instantiate(attackprefab2, this.transform.position + new Vector3(-lookat * 2, -1, 0), Quaternion.identity);
                    attack.transform.localScale = new Vector3(-4 * lookat, 4, 0);
                    Destroy(attack, 5);
                    attack.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(1000, 1200) * lookat);

                    this.transform.position -= new Vector3(0, -100, 0);//退避
                    action = -1;
                }
                else if (action == 2)
                {
                    // No retreat here: action -3 just waits, so the next random pick comes after
                    // another full 4 s.
                    GameObject attack = Instantiate(attackprefab3, this.transform.position, Quaternion.identity);
                    Destroy(attack, 4);
                    action = -3;
                }
            }

            //ダメージ受けた時間
            if (damagecheck == true)
            {
                // Grows only while damagecheck is set; with the 0.05 s threshold at 60 fps, the
                // hit window reopens after about three to four frames.
                delta += Time.deltaTime;

                if (delta > 0.05)
                {
                    delta = 0;
                    damagecheck = false;
                    damageinterval = true;
                }
            }

            //凍っているとき
            if (frozen == true)
            {
                // Counts only while frozen; with freezetime 2 the boss thaws on the first frame
                // past 2 s.
                melttime += Time.deltaTime;
                //規定時間規定温度で溶ける
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    // Thawing restores the white tint that freezing replaced with (0, 0.8, 1).
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    nowspeed = moveforce;
                    animator.speed = 1f;
                }
                else
                {
                    // While frozen the animator runs at a tenth of its normal speed.
                    nowspeed = 0.1f;
                    animator.speed = 0.1f;
                }
            }

            //毒にしているとき
            if (poisoned == true)
            {
                // Poison drains hp every frame, not every second, so the rate depends on frame
                // rate. For example, with poison 40 the boss loses 0.01 per frame, which is 0.6
                // per second at 60 fps.
                hp -= poison / 4000;
                slider.value = hp;
                // A hit that killed has closed damageinterval and run the death already.
                if (hp <= 0 && damageinterval)
                {
                    // Poison deaths reuse the ice hit effect and the ice sound, and also add
                    // poisondeath at the boss position.
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(poisondeath); //インスタンス作成 
                    effect.transform.position = transform.position; //シースの位置にする

                    GameObject effect3 = Instantiate(HitI); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Ice();
                    // Cleard runs before Destroy; Unity removes the object at the end of the
                    // frame, so the rest of this Update still finishes.
                    Cleard();
                    Destroy(this.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Tags are checked in order, so one collider reaches at most one branch. Each gated branch
    /// reads its stat, lowers hp and closes damageinterval, then either runs the death sequence or
    /// plays the hit effect and damage trigger. icefield and sparking skip the damageinterval gate.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //火属性魔法から受けるダメージ
        if (other.tag == "fire")
        {
            if (damageinterval)
            {
                //エンバーの効果量を算出
                float embers = PlayerSetthings.Embers();
                // The loop counts a float up from 0, so a fractional stat rounds up: embers 2.5
                // spawns embers at i = 0, 1 and 2, three in all.
                if(embers > 0)
                {
                    //エンバーの生成
                    for (float i = 0; i < embers; i++)
                    {
                        GameObject ebm = Instantiate(embersPrefab, this.transform.position, Quaternion.identity);
                        // Each ember gets a random push up of 30 to 999 and sideways of -200 to
                        // 199.
                        ebm.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 1000));
                        ebm.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(ebm, 3);
                    }
                }

                //ダメージを受ける
                hp -= magicdamage / 1.5f;

                damageinterval = false;
                damagecheck = true;

                Destroy(other.gameObject);//魔法玉消す

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }   
        }
        else if(other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");

                //ダメージを受ける　火よりも与えられるダメージが小さい
                float embers = PlayerSetthings.Embers();
                // Embers damage is the Embers stat over 1.5, read fresh on each hit rather than
                // cached like magicdamage.
                hp -= embers / 1.5f;

                damageinterval = false;
                damagecheck = true;

                Destroy(other.gameObject);//魔法玉消す

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if(other.tag == "fireexplosion")
        {
            if (damageinterval)
            {
                // The Explode stat over 1.5 is read fresh on each hit; the explosion object is
                // removed only after the death check below.
                float explode = PlayerSetthings.Explode();
                hp -= explode / 1.5f;

                damageinterval = false;
                damagecheck = true;
                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitF); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }

                //ダメージを受ける
                Destroy(other.gameObject);//魔法玉消す
            }
        }
        //氷属性魔法から受けるダメージ
        else if (other.tag == "ice")
        {
            if (damageinterval)
            {
                //毒積み上げ
                poison = PlayerSetthings.Poison();
                // The poison effect is attached as a child only on the first poisoning; later ice
                // hits just refresh the poison rate.
                if (poison > 0)
                {
                    if (poisoned == false)
                    {
                        GameObject effect = Instantiate(poisonPrefab, this.transform.position, Quaternion.identity); //インスタンス作成 
                        effect.transform.parent = this.transform; //ぶつかった敵の子にする
                    }
                    poisoned = true;
                }

                //運の値
                float luck = PlayerSetthings.Luck();
                //氷属性追加効果
                float icebreak = PlayerSetthings.Icebreak();

                //氷原付与
                float icefield = PlayerSetthings.Icefield();
                if (icefield > 0)
                {
                    // The spawned field is not destroyed here, and freezetime takes the icefield
                    // stat, so freezes from now on last that many seconds.
                    GameObject ice = Instantiate(icefieldPrefab, this.transform.position, Quaternion.identity);
                    freezetime = icefield;
                }

                if (frozen == true)
                {
                    if (icebreak > 0)
                    {
                        // Int overload, so the roll is 5 to 99. A boss already frozen when hit
                        // dies outright if icebreak + luck beats it; icebreak 20 and luck 5 give
                        // 25, which beats rolls 5 to 24, 20 of 95.
                        float nattg = UnityEngine.Random.Range(5, 100);
                        if (icebreak + luck > nattg)
                        {
                            // hp is set to 0 before the normal damage below, so for any positive
                            // magicdamage the death check after it fires.
                            hp = 0;
                        }
                    }
                }
                //凍らせる
                float ifrozen = UnityEngine.Random.Range(0, 10);
                // The roll is 0 to 9, and the boss freezes when it is below icebreak + icefield +
                // luck. A sum of 3 freezes on 0, 1 and 2, 30% of hits, and a sum of 10 or more
                // freezes on every hit.
                if (ifrozen < icebreak + icefield + luck)
                {
                    // The slowdown of nowspeed and animator speed is left to Update, which applies
                    // it on the next frame.
                    frozen = true;
                    this.GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();
                }

                //ダメージを受ける
                hp -= magicdamage;

                damageinterval = false;
                damagecheck = true;

                Destroy(other.gameObject);//魔法玉消す

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitI); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Ice();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    // The non-lethal ice hit effect keeps its prefab scale, unlike the other hit
                    // effects, which are set to 3.
                    GameObject effect4 = Instantiate(HitI); //インスタンス作成
                    effect4.transform.position = transform.position;
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if (other.tag == "icefield")
        {
            //氷属性追加効果
            float icebreak = PlayerSetthings.Icefield();
            //運の値
            float ram = UnityEngine.Random.Range(10, 30);
            // The Icefield stat is read into icebreak here. The roll of 10 to 29 must fall below
            // icefield + luck; with 15 and 0, only 10 to 14 freeze, 5 of 20 rolls. This deals no
            // damage and has no gate, so every entry rolls.
            float luck2 = PlayerSetthings.Luck();
            //凍らせる
            if (ram < icebreak + luck2)
            {
                frozen = true;
                this.GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                SoundManager.Freeze();
            }
        }
        //雷弾から受けるダメージ
        else if (other.tag == "thunder")
        {
            if (damageinterval)
            {
                // Any positive Chaining stat starts a chain from the boss position, while the
                // chaining tag below needs more than 100.
                float chain = PlayerSetthings.Chaining();
                if(chain > 0)
                {
                    PlayerSetthings.MakeChain(this.transform.position);
                }
                
                //ダメージを受ける
                hp -= magicdamage * 2;

                // Thunder deals double magicdamage and, unlike fire and ice, leaves the projectile
                // in place.
                damageinterval = false;
                damagecheck = true;

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if (other.tag == "chaining")//雷チェインから受けるダメージ
        {
            if (damageinterval)
            {
                float chain = PlayerSetthings.Chaining();
                // A chain hit spreads further only when the stat exceeds 100. Damage is twice the
                // stat, so Chaining 50 removes 100 hp.
                if (chain > 100)
                {
                    PlayerSetthings.MakeChain(this.transform.position);
                }

                //ダメージを受ける
                hp -= chain * 2;
                damageinterval = false;
                damagecheck = true;

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if (other.tag == "chaining2")//雷2から受けるダメージ(角度差で威力減少が無い)
        {
            if (damageinterval)
            {
                // Same damage as chaining, twice the Chaining stat, but it never starts another
                // chain.
                float chain = PlayerSetthings.Chaining();

                //ダメージを受ける
                hp -= chain * 2;
                damageinterval = false;
                damagecheck = true;

                //撃破判定
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1, y + 1, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0);

                    Destroy(bakuhatu, 5);
                    Destroy(bakuhatu2, 5);
                    Destroy(bakuhatu3, 5);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else//ダメージを与えただけ
                {
                    GameObject effect3 = Instantiate(HitT); //インスタンス作成
                    effect3.transform.position = transform.position;
                    effect3.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if (other.tag == "sparking")//電気短絡から受けるダメージ
        {
            //ダメージを受ける
            float sparking = PlayerSetthings.Sparking();
            // Removes a share of current hp rather than a fixed amount: hp 200 with sparking 5
            // loses 200 * 5 * 2 / 100 = 20. This branch has neither a damageinterval gate nor a
            // death check.
            hp -= (hp * sparking * 2) / 100;

            GameObject effect3 = Instantiate(HitT); //インスタンス作成
            effect3.transform.position = transform.position;
            effect3.transform.localScale = new Vector3(3, 3, 1);
            SoundManager.Spark();
            animator.SetTrigger("b1damagetrigger");
        }
        // The health bar is refreshed after trigger hits and poison ticks. Hplose changes hp
        // without updating it.
        slider.value = hp;
    }

    /// <summary>
    /// Lowers hp by damage and nothing else: no death check, effect, sound or damageinterval
    /// change.
    /// </summary>
    public void Hplose(float damage)
    {
        hp -= damage;
    }

    /// <summary>
    /// Runs every physics step while the player overlaps, so contact damage repeats with no
    /// cooldown of its own. Once Cleard retags the player as none, this branch stops matching.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //プレイヤーと当たり続けている時
        if (other.tag == "Player")
        {
            //身代わり判定
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The roll is 0 to 99 against scapegoat + luck. On success GameManager.ScapeGoat
                // is called and the return skips contact damage for this step. The roll runs even
                // while the boss is frozen.
                float scapg = UnityEngine.Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (scapg < scapegoat + luck)
                {
                    GameObject game = GameObject.Find("GameManager");
                    game.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }

            //フリーズ中は攻撃できない
            if(frozen == false)
            {
                //プレイヤと敵の座標の距離を比較して、プレイヤの左右方向を確認してダメージを受ける
                if (player.transform.position.x < this.transform.position.x)
                {
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }
                //ダメージ処理はゲームマネージャー
                GameObject game = GameObject.Find("GameManager");
                //運で被理論ダメージ減衰
                float luck = PlayerSetthings.Luck();
                float damage = attackdamage;
                // The roll is 0 to 9, so luck 3 cuts damage by 20% on rolls 0 to 2, 30% of the
                // time; attackdamage 10 then becomes 8.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                game.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }

    //敵の方向
    public static int B1lookat()
    {
        // Returns the static facing shared by all instances: -1 or 1, or 0 if no Update has set it
        // yet.
        return lookat;
    }

    //ボスクリア時の処理
    void Cleard()
    {
        // GameManager is looked up by name on each call, as in the other methods here.
        GameObject game = GameObject.Find("GameManager");
        // The clear sequence runs only when IsDead returns false.
        bool dead = game.GetComponent<GameManager>().IsDead();
        if (dead == false)
        {
            // The clear sequence changes the boss music and retags the player as none, which stops
            // the Player check in OnTriggerStay2D. It then moves the first five control buttons to
            // (-100, -100, 0) and calls KillBoss with 8 and Start4.
            BGMController.Boss1killed();
            player.tag = "none";
            //ボタンクリックで動かせなくする
            for (int i = 0; i < 5; i++)
            {
                controlbutton[i].transform.position = new Vector3(-100, -100, 0);
            }
            GameObject game2 = GameObject.Find("GameManager");
            game2.GetComponent<GameManager>().KillBoss(8, "Start4");
        }
    }
}

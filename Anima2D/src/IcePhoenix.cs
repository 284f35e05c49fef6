/*
 * Drives one enemy that moves relative to the player, fires projectiles on a two-second timer in
 * some states, and takes damage, freezing, poison and contact effects from the player's spells.
 * Update picks a behaviour code in act every five seconds and lets position bounds override it,
 * then runs the hit cooldown, the thaw timer and the poison tick, in that order. OnTriggerEnter2D
 * reads each spell's strength from PlayerSetthings by collider tag and subtracts it from hp. It
 * also sets the damagecheck and damageinterval flags that Update clears, and on death adds score,
 * spawns effects and destroys the enemy. OnTriggerStay2D passes contact damage to the GameManager
 * unless the enemy is frozen or a scapegoat roll succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
public class IcePhoenix : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    /// <summary>
    /// Health bar found by name under canvas in Start; its value is rewritten wherever hp changes.
    /// </summary>
    private Slider slider;
    public float hp;
    /// <summary>
    /// Set by every damaging hit; while true, Update skips the movement block and counts delta
    /// toward the end of the cooldown.
    /// </summary>
    private bool damagecheck;
    /// <summary>
    /// Seconds since damagecheck was set; returns to 0 once it passes 0.05.
    /// </summary>
    private float delta;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    public float moveforcex;
    public float moveforcey;
    private float nowspeedx;
    private float nowspeedy;
    /// <summary>
    /// Set by an icefield hit; it halts movement and animation until melttime exceeds freezetime,
    /// and it blocks contact damage.
    /// </summary>
    private bool frozen;
    /// <summary>
    /// Counts up only while frozen and returns to 0 on thaw, so a nonzero inspector value shortens
    /// only the first freeze.
    /// </summary>
    public float melttime;
    public Animator animator;
    private GameObject player;
    /// <summary>
    /// Spell strength cached once in Start; fire, ice and thunder hits scale it by one half, one
    /// and two.
    /// </summary>
    private float magicdamage;
    public float attackdamage;
    /// <summary>
    /// Seconds a freeze lasts; an ice hit with a positive icefield level overwrites it with that
    /// level.
    /// </summary>
    public float freezetime = 2f;
    private int direction;
    /// <summary>
    /// False from a hit until the cooldown in Update resets it; the fire, embers, explosion, ice
    /// and chaining2 branches apply damage only while it is true.
    /// </summary>
    private bool damageinterval = true;
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Poison level read on each ice hit; while poisoned, Update removes poison/50 hp per frame.
    /// </summary>
    private float poison;
    private bool poisoned;
    public GameObject poisondeath;
    /// <summary>
    /// Shot timer shared by the approach state and both long-range states.
    /// </summary>
    private float attackdelta;
    private float attackdelta2;
    public GameObject[] attackPrefab;
    /// <summary>
    /// -1 when facing left, 1 when facing right; drives the sprite mirroring and the shot spawn
    /// offset.
    /// </summary>
    private int lookat;
    /// <summary>
    /// Seconds toward the next random re-pick of act. In act, 0 approaches and shoots, 1 faces the
    /// player, 2 moves left, 3 moves right and 4 rises.
    /// </summary>
    private float actdelta;
    private int act;
    private void Start()
    {
        attackdelta = 0f;
        // Working speeds are copied so that freezing can zero them and thawing can restore them
        // from moveforcex and moveforcey.
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;
        //Canvas未入れ忘れ防止


        foreach (Transform child in canvas.transform)
        {
            // If no child is named Slider, slider stays null and the maxValue assignment below
            // throws, which ends Start before player and magicdamage are set.
            if (child.name == "Slider")
            {
                slider = child.GetComponent<Slider>();
               
            }
          
         
        }
        // The bar's range is fixed to the starting hp, so later hp values map onto it directly.
        slider.maxValue = hp;
        slider.value = hp;


        //プレイヤー検索
        player = GameObject.FindGameObjectWithTag("Player");
        //魔法力計算
        magicdamage = PlayerSetthings.MagicDamage();
    }

    // Update is called once per frame
    void Update()
    {
        // While timeScale is 0 (paused), movement, cooldowns, thawing and poison are all skipped.
        if (Time.timeScale != 0)
        {
            //ここから動き
            try
            {
              
                // Any exception in this block, such as one from a missing player, is caught and
                // dropped, so the cooldown, thaw and poison steps below still run each frame.
                actdelta += Time.deltaTime;
                // Every five seconds the current behaviour is replaced by a fresh random one,
                // including a behaviour set by the bounds checks.
                if (actdelta > 5f)
                {
                    actdelta = 0f;
                    // With int bounds the maximum is excluded, so this yields 0, 1 or 2; act 3 and
                    // 4 come only from the position checks below.
                    act = Random.Range(0, 3);
                }
                
                // While the hit cooldown runs, the enemy neither moves nor re-checks bounds, so
                // each hit pauses it briefly.
                if (damagecheck==false)
                {
                    //凍結しているなら動かない
                    if (frozen == false)
                    {
                        if(act==0)
                        {
                            //左右に近づく

                            if (player.transform.position.x < transform.position.x)
                            {
                                lookat = -1;
                                // Approaching leftward moves a third of nowspeedx per frame, while
                                // the rightward branch below moves the full amount; neither step
                                // is scaled by deltaTime.
                                transform.Translate((nowspeedx * lookat) / 3, 0, 0);
                                if (!frozen)
                                {
                                    // The x scale is -3 times lookat, so facing right (1) gives -3
                                    // and facing left gives 3; the slider is flipped along with it
                                    // at half that magnitude.
                                    transform.localScale = new Vector3(3 * -lookat, 3, 1);
                                    slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                                }
                          
                            }
                            else
                            {
                                lookat = 1;
                                transform.Translate((nowspeedx * lookat), 0, 0);
                                if (!frozen)
                                {
                                    transform.localScale = new Vector3(3 * -lookat, 3, 1);
                                    slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                                }

                            }
                            // A shot comes only when the shared timer passes two seconds while in
                            // this state, roughly one shot per 120 frames at 60 fps.
                            attackdelta += Time.deltaTime;
                            if (attackdelta > 2f)
                            {
                                GetComponent<AudioSource>().Play();
                                attackdelta = 0;
                                animator.SetTrigger("attack");
                                // The shot spawns half a unit ahead in the facing direction and
                                // slightly below centre, and is destroyed three seconds later.
                                GameObject attack = Instantiate(attackPrefab[0], transform.position + new Vector3(0.5f * lookat, -0.1f, 0), Quaternion.identity);
                                Destroy(attack, 3f);
                            }
                        }
                        // State 1 only turns toward the player without moving; it is the state the
                        // upper bound switches to.
                        if (act == 1)
                        {
                            if (player.transform.position.x < transform.position.x)
                            {
                                lookat = -1;
                                if (!frozen)
                                {
                                    transform.localScale = new Vector3(3 * -lookat, 3, 1);
                                    slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                                }

                            }
                            else
                            {
                                lookat = 1;
                                if (!frozen)
                                {
                                    transform.localScale = new Vector3(3 * -lookat, 3, 1);
                                    slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                                }

                            }
                        }
                        if (act == 2)
                        {
                            //左へ移動

                            lookat = -1;
                            // Moves a fixed 0.1 units per frame, regardless of nowspeedx.
                            transform.position += new Vector3(0.1f * lookat, 0, 0);

                            transform.localScale = new Vector3(3 * -lookat, 3, 1);
                            slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                        }
                        if (act == 3)
                        {
                            //右へ移動

                            lookat = 1;
                            transform.position += new Vector3(0.1f * lookat, 0, 0);

                            transform.localScale = new Vector3(3 * -lookat, 3, 1);
                            slider.transform.localScale = new Vector3((0.5f) * -lookat, 0.5f * -lookat, 1);
                        }
                        // State 4 climbs 0.2 units per frame until y passes 5, which switches to
                        // state 1, or until the five-second re-roll replaces it.
                        if (act == 4)
                        {
                            //上へ移動
                            transform.position += new Vector3(0, 0.2f, 0);
                        }
                        //下からトモエ
                    }
                    // These bounds sit outside the frozen test, so they still change act, and the
                    // long-range branches still shoot, while frozen. Later checks override earlier
                    // ones: at y -2 and 8 units right of the player, act ends as 2.
                    if (transform.position.y < -1f)
                    {
                        act = 4;
                    }

                    //上からトモエ
                    if (transform.position.y > 5f)
                    {
                        act = 1;
                    }

                    //左からトモエ
                    if (transform.position.x - player.transform.position.x > 7f)
                    {
                        // More than 7 units to the right of the player, the enemy heads left
                        // toward them.
                        act = 2;
                        // This sound plays while the enemy is more than 7 units away, in addition
                        // to the one played on each shot.
                        if (!GetComponent<AudioSource>().isPlaying)
                            GetComponent<AudioSource>().Play();
                        // Fires on the shared two-second timer; the spawn offset uses lookat as it
                        // was last set.
                        attackdelta += Time.deltaTime;
                        if (attackdelta > 2f)
                        {
                            GetComponent<AudioSource>().Play();
                            attackdelta = 0;
                            animator.SetTrigger("attack");
                            GameObject attack = Instantiate(attackPrefab[0], transform.position + new Vector3(0.5f * lookat, -0.1f, 0), Quaternion.identity);
                            Destroy(attack, 3f);
                        }

                    }
                    //右からトモエ
                    if (player.transform.position.x - transform.position.x > 7f)
                    {
                        // The mirror case: more than 7 units to the left of the player sends the
                        // enemy right, with the same shooting.
                        act = 3;
                        if (!GetComponent<AudioSource>().isPlaying)
                            GetComponent<AudioSource>().Play();
                        attackdelta += Time.deltaTime;
                        if (attackdelta > 2f)
                        {
                            GetComponent<AudioSource>().Play();
                            attackdelta = 0;
                            animator.SetTrigger("attack");
                            GameObject attack = Instantiate(attackPrefab[0], transform.position + new Vector3(0.5f * lookat, -0.1f, 0), Quaternion.identity);
                            Destroy(attack, 3f);
                        }
                     
                    }
                    //ここまで
                  
                }
            }
            catch
            {

            }
            //ここまで
            //被ダメクールタイム
            if (damagecheck == true)
            {
                delta += Time.deltaTime;
                // About 0.05 seconds after a hit both flags reset, so the enemy moves again and
                // the guarded spell types can damage it again.
                if (delta > 0.05f)
                {
                    delta = 0;
                    damagecheck = false;
                    damageinterval = true;
                }
            }
            //ここから凍結
            if (frozen == true)
            {
                melttime += Time.deltaTime;
                // Once the thaw timer exceeds freezetime, the tint, working speeds and animator
                // speed return to normal.
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeedx = moveforcex;
                    nowspeedy = moveforcey;

                    animator.speed = 1f;
                }
                else
                {

                    // Speeds and animator speed are held at zero on every frozen frame; the
                    // animation is paused rather than switched to another state.
                    nowspeedx = 0;
                    nowspeedy = 0;

                    //凍結時は動かない
                    animator.speed = 0f;
                }
            }
            // The drain is per frame, so it depends on frame rate: poison 5 removes 0.1 hp per
            // frame, about 6 hp per second at 60 fps. The hp > 0 test stops the drain once hp has
            // reached zero by any path.
            if (poisoned == true && hp > 0)
            {
                hp -= poison / 50;
                slider.value = hp;
                if (hp <= 0)
                {
                    // A poison death adds score and spawns poisondeath instead of the Killed
                    // prefab.
                    ScoreManager.KillScore(exp);
                    GameObject poisondead = Instantiate(poisondeath);
                    poisondead.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(this.gameObject);
                }

            }
        }
    }




    //攻撃判定が触れた時
    void OnTriggerEnter2D(Collider2D other)
    {
        // Destroy takes effect only at the end of the frame, so without this check a second
        // trigger in the same frame after a lethal hit would add score again.
        if (hp <= 0) return;
        //fire属性の攻撃魔法
        if (other.tag == "fire")
        {
            //ダメージ食らう時間じゃ無いなら
            if (damageinterval)
            {
             
                // Each fire hit spawns one ember per started Embers level: for a level of 2.5 the
                // loop runs for i = 0, 1 and 2, giving three embers.
                float embers = PlayerSetthings.Embers();
                
                if (embers > 0)
                {
                    for (float i = 0; i < embers; i++)
                    {
                        //残火によるダメージ
                        GameObject ember = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        // Upward forces of 30 to 299 and sideways forces of -200 to 199 (the int
                        // maximum is excluded) scatter the embers, and each ember lives three
                        // seconds.
                        ember.GetComponent<Rigidbody2D>().AddForce((transform.up * Random.Range(30, 300)));
                        ember.GetComponent<Rigidbody2D>().AddForce((transform.right * Random.Range(-200, 200)));
                        Destroy(ember, 3f);
                    }
                }
             
                //ダメージ食らうアニメーション
                animator.SetTrigger("damaged");
                // Fire deals half the cached spell power: magicdamage 10 takes 5 hp.
                hp -= magicdamage / 2;

                //ダメージ食らう時間を殺す
                damageinterval = false;
                //文字表示の時間も殺す
                damagecheck = true;

                //当たった魔法を消す
                Destroy(other.gameObject);
                // A lethal hit adds exp through ScoreManager, spawns the hit effect at triple
                // scale plus the Killed prefab, and destroys this enemy. A non-lethal hit spawns
                // only the effect and plays the damage sound. The branches below follow the same
                // pattern.
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;
                    GameObject N = Instantiate(Killed);
                    N.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;

                    SoundManager.Damage();
                }
              
            }
        }
        //残り火系統
        else if (other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");
                float embers = PlayerSetthings.Embers();


                //ダメージ食らうアニメーション
                animator.SetTrigger("damaged");
                // Embers damage comes from the Embers level, not from spell power: level 4 takes 2
                // hp per ember hit.
                hp -= embers / 2;

                //ダメージ食らう時間を殺す
                damageinterval = false;
                //文字表示の時間も殺す
                damagecheck = true;

                //当たった魔法を消す
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;
                    GameObject N = Instantiate(Killed);
                    N.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;

                    SoundManager.Damage();
                }
            }
        }
        //爆裂魔法
        else if (other.tag == "fireexplosion")
        {
            if (damageinterval)
            {
                float fireexp = PlayerSetthings.Explode();
                //ダメージ食らうアニメーション
                animator.SetTrigger("damaged");
                // Explosion damage is half the Explode level.
                hp -= fireexp / 2;

                damageinterval = false;
                //文字表示の時間も殺す
                damagecheck = true;


                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;
                    GameObject N = Instantiate(Killed);
                    N.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {

                    GameObject M = Instantiate(HitF);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;

                    SoundManager.Damage();
                }

                // The explosion is removed after the death check; this still happens on a lethal
                // hit because Destroy on this enemy is deferred to the end of the frame.
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval)
            {
                // Poison is re-read on every ice hit, so later hits can change the per-frame
                // drain, but the effect is spawned and poisoning started only once.
                poison = PlayerSetthings.Poison();
                if (poison > 0 && poisoned == false)
                {
                    GameObject poisoneffect = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                    // Parenting makes the poison effect follow the enemy and be destroyed along
                    // with it.
                    poisoneffect.transform.parent = transform;
                    poisoned = true;
                }

                float luck = PlayerSetthings.Luck();

                float icebreak = PlayerSetthings.Icebreak();

                float icefield = PlayerSetthings.Icefield();

                // A positive icefield level spawns a field at the enemy and sets the freeze
                // duration to that level; for example, level 3 makes freezes last three seconds.
                if (icefield > 0)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);

                    freezetime = icefield;
                }

                // Icebreak applies only to an enemy that was already frozen before this hit.
                if (frozen == true)
                {
                    if (icebreak > 0)
                    {
                        // With int bounds this gives a whole number from 0 to 9, so icebreak plus
                        // luck of 10 or more always shatters a frozen enemy.
                        float rand = Random.Range(0, 10);
                        // Icebreak 2 plus luck 3 kills on rolls 0 to 4, a 50% chance.
                        if (icebreak + luck > rand)
                        {
                            //一撃必殺
                            hp = 0;
                        }
                    }
                }
                //ダメージ食らうアニメーション
                animator.SetTrigger("damaged");
                // Ice deals full spell power. After an icebreak hp is already 0, so this drives it
                // negative and the death branch below runs.
                hp -= magicdamage;

                //ダメージ食らう時間を殺す
                damageinterval = false;
                //文字表示の時間も殺す
                damagecheck = true;

                //当たった魔法を消す
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject M = Instantiate(HitI);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;
                    GameObject N = Instantiate(Killed);
                    N.transform.position = transform.position;
                    SoundManager.Ice();
                    Destroy(this.gameObject);
                }
                else
                {

                    GameObject M = Instantiate(HitI);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;

                    SoundManager.Damage();
                }
              
            }
        }
        else if (other.tag == "icefield")
        {
            // Icefield contact has no cooldown and deals no damage. Each entry rolls 0 to 9 and
            // freezes when the roll is below field level plus luck, so 3 plus 2 freezes on rolls 0
            // to 4. Refreezing an enemy that is already frozen leaves melttime as it is, so the
            // freeze is not extended.
            float fieldp = PlayerSetthings.Icefield();
            float rand = Random.Range(0, 10);
            float luck = PlayerSetthings.Luck();

            if (rand < fieldp + luck)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                SoundManager.Freeze();
            }

        }
        else if (other.tag == "thunder")
        {
            //かかっていたら連鎖する
            float chain = PlayerSetthings.Chaining();
            // Thunder ignores damageinterval, so every entry deals damage; any positive Chaining
            // level starts a chain from this position through PlayerSetthings.
            if (chain > 0)
            {
                PlayerSetthings.MakeChain(transform.position);
            }

            //ダメージ食らうアニメーション
            animator.SetTrigger("damaged");
            // Thunder deals twice the spell power: magicdamage 10 takes 20 hp.
            hp -= magicdamage * 2;

            //ダメージ食らう時間を殺す
            damageinterval = false;
            //文字表示の時間も殺す
            damagecheck = true;

         



            if (hp <= 0)
            {
            ScoreManager.KillScore(exp);

                GameObject M = Instantiate(HitT);
                M.transform.localScale = new Vector3(3, 3, 1);
                M.transform.position = transform.position;
                GameObject N = Instantiate(Killed);
                N.transform.position = transform.position;
                SoundManager.Thunder();
                Destroy(this.gameObject);
            }
            else
            {

                GameObject M = Instantiate(HitT);
                M.transform.localScale = new Vector3(3, 3, 1);
                M.transform.position = transform.position;

                SoundManager.Damage();
            }
        }
        else if (other.tag == "chaining")
        {
            float chain = PlayerSetthings.Chaining();
            // A chain hit spreads further only above level 7 and ignores the cooldown. Its damage
            // is twice the Chaining level, regardless of spell power: level 8 takes 16 hp and
            // chains on.
            if (chain > 7)
            {
                PlayerSetthings.MakeChain(transform.position);
            }

            //ダメージ食らうアニメーション
            animator.SetTrigger("damaged");
            hp -= chain * 2;

            //ダメージ食らう時間を殺す
            damageinterval = false;
            //文字表示の時間も殺す
            damagecheck = true;





            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);

                GameObject M = Instantiate(HitT);
                M.transform.localScale = new Vector3(3, 3, 1);
                M.transform.position = transform.position;
                GameObject N = Instantiate(Killed);
                N.transform.position = transform.position;
                SoundManager.Thunder();
                Destroy(this.gameObject);
            }
            else
            {

                GameObject M = Instantiate(HitT);
                M.transform.localScale = new Vector3(3, 3, 1);
                M.transform.position = transform.position;

                SoundManager.Damage();
            }
        }
        else if (other.tag == "chaining2")
        {
            //二度目の連鎖では連鎖しない。
            if (damageinterval)
            {
                // Second-stage chains do respect the cooldown, and they never start a further
                // chain.
                float chain = PlayerSetthings.Chaining();
                //ダメージ食らうアニメーション
                animator.SetTrigger("damaged");
                hp -= chain * 2;

                //ダメージ食らう時間を殺す
                damageinterval = false;
                //文字表示の時間も殺す
                damagecheck = true;





                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject M = Instantiate(HitT);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;
                    GameObject N = Instantiate(Killed);
                    N.transform.position = transform.position;
                    SoundManager.Thunder();
                    Destroy(this.gameObject);
                }
                else
                {

                    GameObject M = Instantiate(HitT);
                    M.transform.localScale = new Vector3(3, 3, 1);
                    M.transform.position = transform.position;

                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "sparking")
        {
            // Sparking removes twice its level as a percentage of current hp: level 10 with 200 hp
            // removes 40. Because the loss is proportional, hp stays above zero for levels under
            // 50, and this branch checks neither the cooldown nor death.
            float sparking = PlayerSetthings.Sparking();
            //ダメージ食らうアニメーション
            animator.SetTrigger("damaged");

            //一気にhpを現在比割合で減らす。
            hp -= (hp * sparking * 2) / 100;


            GameObject M = Instantiate(HitT);
            M.transform.localScale = new Vector3(3, 3, 1);
            M.transform.position = transform.position;

            SoundManager.Spark();
        }

        // Runs after any branch, including a lethal one or a tag that matches none of them, so the
        // bar shows the final hp.
        slider.value = hp;
    }
    /// <summary>
    /// Runs on every physics step while the colliders overlap, so contact damage is sent to
    /// DecreaseHp again on each step, with no cooldown in this method.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //敵に触れたらダメージを食らう
        if (other.tag == "Player")
        {
            //スケープゴートを所持しているならばその効果を発揮する
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                float rand = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                // Scapegoat prevents contact damage when the 0 to 100 roll falls under scapegoat plus
                // luck.
                if (rand < (scapegoat + luck))
                {
                    // A successful scapegoat roll passes the enemy's position to
                    // GameManager.ScapeGoat and skips contact damage for this step.
                    GameObject GM = GameObject.Find("GameManager");
                    GM.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
                // A frozen enemy deals no contact damage.
                if (!frozen)
            {



                //トモエが触れた方向から攻撃が来る。
                player = GameObject.FindWithTag("Player");
                // direction tells DecreaseHp which side the hit came from: -1 when the player is
                // left of this enemy, 1 otherwise.
                if (player.transform.position.x < transform.position.x)
                {

                    direction = -1;

                }
                else
                {

                    direction = 1;
                }


                GameObject manager = GameObject.Find("GameManager");
                float luck = PlayerSetthings.Luck();
                float damage = attackdamage;
                // Luck cuts the damage by 20% when it beats a 0 to 9 roll: luck 3 succeeds on 0, 1
                // and 2, a 30% chance, turning 10 damage into 8.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                manager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }
}

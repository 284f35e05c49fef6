/*
 * Drives one enemy that drifts toward the player, fades out over time and is replaced by a new
 * copy ahead of the player. It takes damage from spell objects, told apart by their collider tags.
 * Start caches the health slider, the player and the magic damage. Update moves the enemy, fades
 * it, attacks every six seconds, reopens the hit window, thaws it and applies poison.
 * OnTriggerEnter2D reads the player's current upgrade values from PlayerSetthings to scale each
 * hit, and OnTriggerStay2D hurts the player through GameManager while they touch. Health lives in
 * hp and is mirrored to the slider, and each hp-reaches-zero path awards exp through ScoreManager
 * before destroying the object.
 */
using UnityEngine;
using UnityEngine.UI;


public class Fearmist : MonoBehaviour
{
    /// <summary>
    /// Score passed to ScoreManager.KillScore on each kind of death; the fade-out replacement
    /// awards nothing.
    /// </summary>
    public int exp;
    public Canvas canvas;
    Slider slider;
    /// <summary>
    /// Starting health; Start copies it into the slider's maxValue, so the inspector value is both
    /// the maximum and the current hp.
    /// </summary>
    public float hp;
    /// <summary>
    /// damagecheck and delta time the short gap after a hit; damageinterval is the flag the guarded
    /// trigger branches test before applying damage.
    /// </summary>
    bool damagecheck;
    float delta;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;

    public GameObject Killed;
    /// <summary>
    /// Per-frame step sizes copied from moveforcex and moveforcey; they drop to zero while frozen
    /// and are reloaded from moveforce on thaw, so lasting speed changes belong in moveforce.
    /// </summary>
    private float nowspeedx;
    private float nowspeedy;
    public float moveforcex = 0.02f;
    public float moveforcey = 0.01f;
    /// <summary>
    /// Seconds a freeze lasts; an ice hit with an icefield level above zero overwrites it with that
    /// level.
    /// </summary>
    public float freezetime = 2f;
    private bool frozen;
    /// <summary>
    /// Seconds spent frozen so far; reset to zero on thaw.
    /// </summary>
    public float melttime;
    public Animator animator;
    private GameObject player;
    public float attackdamage = 1.5f;
    /// <summary>
    /// Read once in Start, so later changes to the player's magic damage do not reach an enemy
    /// already spawned.
    /// </summary>
    private float magicdamage;
    /// <summary>
    /// Side passed to GameManager.DecreaseHp: -1 when the player is to the left, otherwise 1.
    /// </summary>
    private int direction;
    bool damageinterval = true;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Per-frame poison strength, refreshed from PlayerSetthings on every guarded ice hit, even
    /// after poisoning has started.
    /// </summary>
    private float poison;
    bool poisoned;
    public GameObject poisondeath;
    float attackdelta;
    float attackdelta2;
    public GameObject[] attackPrefab;
    /// <summary>
    /// Last horizontal facing, -1 or 1, also used to place the attack spawn; it starts at 0 and
    /// keeps its old value when both x positions are equal.
    /// </summary>
    private int lookat;
    /// <summary>
    /// Fade factor starting at 1 and shrinking each frame; below 0.1 the enemy replaces itself.
    /// </summary>
    float delta2;
    public GameObject nextprefab;

    void Start()
    {
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;

        // Only direct children of the canvas are checked; if several are named Slider, the last
        // one found wins.
        foreach (Transform tr in canvas.transform)
        {
            if (tr.name == "Slider")
            {
                slider = tr.GetComponent<Slider>();
            }
        }
        slider.maxValue = hp;
        slider.value = hp;
        // The player is looked up once here for Update, while OnTriggerStay2D looks it up again on
        // each contact.
        player = GameObject.FindGameObjectWithTag("Player");

        magicdamage = PlayerSetthings.MagicDamage();
        delta2 = 1f;
    }


    void Update()
    {
        // A paused game skips all per-frame logic, including the poison and thaw timers.
        if (Time.timeScale != 0)
        {
            if (Time.deltaTime != 0)
            {
                // The fade is per frame, not per second: 0.998^n drops below 0.1 after about 1151
                // frames, roughly 19 s at 60 fps. The sprite alpha is multiplied by the same
                // factor, so the enemy fades in step.
                delta2 *= 0.998f;
                this.GetComponent<SpriteRenderer>().color *= new Color(1, 1, 1, 0.998f);
            }
            // Any exception in movement or attack is discarded, so the hit window, thaw and poison
            // below still run in the same frame.
            try
            {
                // A frozen enemy never swaps out, though delta2 keeps shrinking, so it swaps on
                // its first unfrozen frame. Integer Random.Range places the new one 8 to 14 units
                // right of the player and -2 to 2 units in y.
                if (frozen == false && delta2 < 0.1f)
                {
                    delta2 = 1f;
                    Instantiate(nextprefab, player.transform.position + new Vector3(UnityEngine.Random.Range(8, 15), UnityEngine.Random.Range(-2, 3), 0), Quaternion.identity);
                    Destroy(gameObject);
                }
                
                // Leftward steps are a quarter of rightward ones: with the default 0.02 that is
                // 0.005 units left versus 0.02 right per frame. Steps are not scaled by deltaTime.
                if (player.transform.position.x < transform.position.x)
                {
                    lookat = -1;
                    transform.Translate(nowspeedx * lookat / 4f, 0, 0);
                    if (frozen == false)
                    {
                        // An x scale of 3 * -lookat mirrors the sprite to face the player; this is
                        // skipped while frozen, so a frozen enemy keeps its pose.
                        transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f * -lookat, 1);
                    }
                }
                else if (player.transform.position.x > transform.position.x)
                {
                    lookat = 1;
                    transform.Translate(nowspeedx * lookat, 0, 0);
                    if (frozen == false)
                    {
                        transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f * -lookat, 1);
                    }
                }

                // When level with the player in y, the enemy still steps upward.
                if (player.transform.position.y < transform.position.y)
                {
                    transform.Translate(0, -nowspeedy, 0);
                }
                else
                {
                    transform.Translate(0, nowspeedy, 0);                    
                }

                if (frozen == false)
                {
                    // The attack timer runs only while unfrozen, so a freeze delays the next
                    // attack by its length.
                    attackdelta += Time.deltaTime;
                    if (attackdelta > 6f)
                    {
                        GetComponent<AudioSource>().Play();
                        attackdelta = 0;
                        animator.SetTrigger("attack");
                        GameObject clone;
                        // The projectile spawns half a unit toward the facing side and is
                        // destroyed 5 s later if it still exists.
                        clone = Instantiate(attackPrefab[0], transform.position + new Vector3(0.5f * lookat, 0, 0), Quaternion.identity);
                        Destroy(clone, 5f);
                    }
                }
            }
            catch { }
            // A hit clears damageinterval, and this block reopens it once delta passes 0.05 s, so
            // guarded hits land at most about once per 0.05 s.
            if (damagecheck == true)
            {
                delta += Time.deltaTime;
                if (delta > 0.05f)
                {
                    delta = 0;
                    damagecheck = false;
                    damageinterval = true;
                }
            }

            // On each frozen frame the else branch holds the speeds at zero and pauses the
            // animator; once melttime exceeds freezetime, color, speeds and animator speed are
            // restored.
            if (frozen == true)
            {
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeedx = moveforcex;
                    nowspeedy = moveforcey;
                    animator.speed = 1;
                }
                else
                {
                    nowspeedx = 0;
                    nowspeedy = 0;
                    animator.speed = 0;
                }
            }

            if (poisoned == true && hp > 0)
            {
                // Poison is applied per frame, not per second. For example, poison 5 removes 0.1
                // hp each frame, about 6 hp/s at 60 fps.
                hp -= poison / 50f;
                slider.value = hp;
                // A poison death uses the poisondeath effect and SoundManager.Damage rather than
                // the hit and Killed effects.
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject poisondead = Instantiate(poisondeath);
                    poisondead.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);
                }

            }

        }
    }

    /// <summary>
    /// PlayerSetthings is read at hit time, so upgrades gained after spawn apply to later hits,
    /// unlike magicdamage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        // Stops a second trigger in the same frame from killing twice, since Destroy takes effect
        // later.
        if (hp <= 0) return;
        // The fire, embers, fireexplosion, ice and chaining2 branches check damageinterval;
        // icefield, thunder, chaining and sparking do not.
        if (other.tag == "fire")
        {
            if (damageinterval == true) { 
                float embers = PlayerSetthings.Embers();

                if (embers > 0)
                {
                    // The loop runs while i < embers, so a fractional level rounds up. For example, 2.5
                    // spawns 3 embers.
                    for (int i = 0; i < embers; i++)
                    {
                        GameObject ember = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        // Integer Random.Range excludes its maximum, so upward force is 30 to 299
                        // and sideways force -200 to 199.
                        ember.GetComponent<Rigidbody2D>().AddForce(transform.up * UnityEngine.Random.Range(30, 300));
                        ember.GetComponent<Rigidbody2D>().AddForce(transform.right * UnityEngine.Random.Range(-200, 200));
                        Destroy(ember, 3f);
                    }
                }
                animator.SetTrigger("damaged");
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                // The fire object is removed only when the hit window was open; otherwise it
                // passes through untouched.
                Destroy(other.gameObject);

                if (hp <= 0)
                {
                    GameObject s = GameObject.Find("voicemanager");

                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);

                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "embers")
        {
            if (damageinterval == true)
            {
                Debug.Log("embershit");
                float embers = PlayerSetthings.Embers();
                animator.SetTrigger("damaged");
                // Ember damage equals the embers level itself, so level 3 removes 3 hp.
                hp -= embers;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);

                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "fireexplosion")
        {
            if (damageinterval == true)
            {
                float explode = PlayerSetthings.Explode();
                animator.SetTrigger("damaged");
                hp -= explode;
                damageinterval = false;
                damagecheck = true;

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);

                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                }
                // The explosion object is destroyed only after the effects and any death have been
                // handled.
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval == true)
            {
                poison = PlayerSetthings.Poison();
                // Poisoning starts once, with one attached effect; later ice hits only change its
                // strength through poison.
                if (poison > 0 && poisoned==false)
                {
                    GameObject poisoneffect = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                    poisoneffect.transform.parent = transform;
                    poisoned = true;
                }

                float luck = PlayerSetthings.Luck();

                float icebreak = PlayerSetthings.Icebreak();
                float icefield = PlayerSetthings.Icefield();
                if (icefield > 0)
                {
                    // Each ice hit with icefield above zero spawns a new field, whose own trigger
                    // rolls freezes in the icefield branch below.
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }

                // The shatter check comes before the freeze roll, so only an enemy frozen before
                // this hit can shatter. The roll is 10 to 49: icebreak 20 plus luck 5 gives 25,
                // which beats 15 of 40 values, a 37.5% chance. Setting hp to 0 lets the
                // magicdamage below push it negative and take the ice death path.
                if (frozen == true && icebreak > 0)
                {
                    int dice = UnityEngine.Random.Range(10, 50);
                    if (icebreak + luck > dice)
                    {
                        hp = 0;
                    }
                }
                // An integer roll of 0 to 9 stored as a float; the enemy freezes if the roll is
                // below icebreak + icefield + luck. A total of 3 gives 30%, and 10 or more always
                // freezes. Refreezing while frozen does not reset melttime.
                float icechance = UnityEngine.Random.Range(0, 10);
                if (icechance < icebreak + icefield + luck)
                {
                    frozen = true;
                    this.GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                    SoundManager.Freeze();
                }


                animator.SetTrigger("damaged");

                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = transform.position;
                    SoundManager.Ice();
                    Destroy(gameObject);

                }
                else
                {
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "icefield")
        {
            // Only rolls a freeze: no damage, no hit window, and the field object is not
            // destroyed, so every new overlap rolls again.
            float icefield = PlayerSetthings.Icefield();
            float icechance = UnityEngine.Random.Range(0, 10);
            float luck = PlayerSetthings.Luck();
            if (icechance < icefield + luck)
            {
                frozen = true;
                this.GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                SoundManager.Freeze();
            }
        }
        else if (other.tag == "thunder")
        {
            // Thunder calls MakeChain at any chaining level above 0, the chaining branch only
            // above 7, and chaining2 never.
            float chaining = PlayerSetthings.Chaining();
            if (chaining > 0)
            {
                PlayerSetthings.MakeChain(transform.position);
            }


            animator.SetTrigger("damaged");
            hp -= magicdamage;
            // The hit window is closed here but never checked, so thunder hits land even while
            // another hit's window is open.
            damageinterval = false;
            damagecheck = true;


            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);

                GameObject hit = Instantiate(HitT);
                hit.transform.position = transform.position;
                GameObject killed = Instantiate(Killed);
                killed.transform.position = transform.position;
                SoundManager.Thunder();

                Destroy(gameObject);

            }
            else
            {
                GameObject hit = Instantiate(HitT);
                hit.transform.position = transform.position;
                SoundManager.Damage();
            }
        }
        else if (other.tag == "chaining")
        {
            float chaining = PlayerSetthings.Chaining();
            if (chaining > 7f)
            {
                PlayerSetthings.MakeChain(transform.position);
            }



            animator.SetTrigger("damaged");
            // Chain damage equals the chaining level, so level 8 removes 8 hp and also calls
            // MakeChain above.
            hp -= chaining;
            damageinterval = false;
            damagecheck = true;


            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);

                GameObject hit = Instantiate(HitT);
                hit.transform.position = transform.position;
                GameObject killed = Instantiate(Killed);
                killed.transform.position = transform.position;
                SoundManager.Thunder();
                Destroy(gameObject);

            }
            else
            {
                GameObject hit = Instantiate(HitT);
                hit.transform.position = transform.position;
                SoundManager.Damage();
            }


        }
        else if (other.tag == "chaining2")
        {
            if (damageinterval == true)
            {
                float chaining = PlayerSetthings.Chaining();


                animator.SetTrigger("damaged");
                hp -= chaining;
                damageinterval = false;
                damagecheck = true;


                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);

                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = transform.position;
                    SoundManager.Thunder();

                    Destroy(gameObject);

                }
                else
                {
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "sparking")
        {
            float spark = PlayerSetthings.Sparking();
            animator.SetTrigger("damaged");
            // Removes spark * 2 percent of current hp: spark 10 on 50 hp removes 10, leaving 40.
            // Because the loss is proportional, a spark below 50 never brings hp to zero, and no
            // death check follows.
            hp -= hp * spark * 2 / 100;

            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            SoundManager.Spark();
        }

        // Runs after every branch, including after Destroy(gameObject), since Unity defers the
        // destruction to the end of the frame.
        slider.value = hp;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Unity calls this every physics step while the colliders overlap, so contact damage
        // repeats for as long as the player touches the enemy.
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // An integer roll of 0 to 99: scapegoat 10 plus luck 5 escapes on rolls 0 to 14, a
                // 15% chance. The enemy's position then goes to GameManager.ScapeGoat instead of
                // hurting the player.
                float chance = UnityEngine.Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (chance < scapegoat + luck)
                {
                    GameObject manager = GameObject.Find("GameManager");
                    manager.GetComponent<GameManager>().ScapeGoat(transform.position);
                }
                else
                {
                    // A frozen enemy deals no contact damage.
                    if (frozen == false)
                    {
                        player = GameObject.FindWithTag("Player");
                        if (player.transform.position.x < transform.position.x)
                        {
                            direction = -1;
                        }
                        else
                        {
                            direction = 1;
                        }
                        GameObject manager = GameObject.Find("GameManager");
                        float lucky = PlayerSetthings.Luck();
                        float damage = attackdamage;
                        // When luck beats a roll of 10 to 19, this contact's damage is cut by 20%
                        // (1.5 → 1.2).
                        if(lucky>UnityEngine.Random.Range(10, 20))
                        {
                            damage *= 0.8f;
                        }
                        manager.GetComponent<GameManager>().DecreaseHp(damage, direction);
                    }
                }
            }
            else
            {
                // Without scapegoat, the same damage path runs with no escape roll.
                if (frozen == false)
                {
                    player = GameObject.FindWithTag("Player");
                    if (player.transform.position.x < transform.position.x)
                    {
                        direction = -1;
                    }
                    else
                    {
                        direction = 1;
                    }
                    GameObject manager = GameObject.Find("GameManager");
                    float lucky = PlayerSetthings.Luck();
                    float damage = attackdamage;
                    if (lucky > UnityEngine.Random.Range(10, 20))
                    {
                        damage *= 0.8f;
                    }
                    manager.GetComponent<GameManager>().DecreaseHp(damage, direction);
                }
            }
        }
    }
}

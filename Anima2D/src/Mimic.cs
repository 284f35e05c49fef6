/*
 * An enemy that drifts toward the player, fires two kinds of attack on timers and takes damage
 * from player spells told apart by collider tag. Update handles movement, attack timers, a short
 * hit window, thawing from freeze and poison drain. OnTriggerEnter2D applies each spell's damage
 * and side effects using values from PlayerSetthings. OnTriggerStay2D damages the player through
 * GameManager. Both handlers share the damageinterval/damagecheck pair that gates repeated hits
 * and the frozen flag that stops movement and animation. At hp <= 0 the enemy awards exp through
 * ScoreManager, spawns effects and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mimic : MonoBehaviour
{
    /// <summary>
    /// Per-frame translation steps in world units, not scaled by deltaTime. Update works from the
    /// copies in nowspeedx/nowspeedy, which are set to zero while frozen.
    /// </summary>
    public float moveforcex = 0.02f;
    public float moveforcey = 0.01f;
    /// <summary>
    /// Freeze length in seconds; an ice hit with an Icefield value above zero overwrites it with
    /// that value.
    /// </summary>
    public float freezetime = 2f;
    public float attackdamage = 1.5f;
    /// <summary>
    /// True while a gated hit can land. A hit clears it, and Update sets it back through
    /// damagecheck after 0.05 s.
    /// </summary>
    private bool damageinterval = true;

    public int exp;

    public Canvas canvas;
    private Slider slider;

    public float hp;

    private bool damagecheck;
    private float delta;

    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    private float nowspeedx;
    private float nowspeedy;
    private bool frozen;
    public float melttime;
    public Animator animator;
    private GameObject player;
    private float magicdamage;

    private int direction;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Last value read from PlayerSetthings.Poison on an ice hit; while poisoned, hp drops by
    /// poison/50 every frame.
    /// </summary>
    private float poison;
    private bool poisoned;
    public GameObject poisondeath;

    private float attackdelta;
    private float attackdelta2;
    public GameObject[] attackPrefab;

    /// <summary>
    /// -1 when the player is to the left, 1 otherwise; it sets the direction of the move and of the
    /// sprite flip.
    /// </summary>
    private int lookat;


    // Start is called before the first frame update
    void Start()
    {
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;

        foreach (Transform item in canvas.transform)
        {
            if (item.name == "Slider")
            {
                slider = item.GetComponent<Slider>();
            }
        }
        // The canvas needs a child named "Slider"; without one, slider stays null and this line
        // throws.
        slider.maxValue = hp;
        slider.value = hp;

        player = GameObject.FindGameObjectWithTag("Player");
        // Read once here, so fire, ice and thunder hits use the magic damage in effect when this
        // enemy spawned.
        magicdamage = PlayerSetthings.MagicDamage();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing runs while timeScale is 0 (PauseButton sets it), so the timers, thawing and
        // poison all stop.
        if (Time.timeScale != 0f)
        {
            // Any exception in movement or attacks, such as the player object no longer existing,
            // is swallowed so the rest of Update still runs.
            try
            {
                if (player.transform.position.x < this.transform.position.x)
                {
                    lookat = -1;
                    // Moving left uses a third of the step used for moving right; with moveforcex
                    // 0.02 that is about 0.0067 left against 0.02 right per frame.
                    this.transform.Translate(nowspeedx * lookat / 3, 0, 0);
                    if (!frozen)
                    {
                        // Scale x of 3 * -lookat turns the sprite toward the player, and the
                        // slider's scale is set per side too. Neither is updated while frozen, so
                        // a frozen enemy keeps its facing.
                        this.transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f * -lookat, 1);
                    }
                }
                else
                {
                    lookat = 1;
                    this.transform.Translate(nowspeedx * lookat, 0, 0);
                    if (!frozen)
                    {
                        this.transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f, 1);
                    }
                }

                if (player.transform.position.y < this.transform.position.y)
                {
                    transform.Translate(0, -nowspeedy, 0);
                }
                else
                {
                    transform.Translate(0, nowspeedy, 0);
                }

                if (!frozen)
                {

                    // Two separate timers that only advance while not frozen. Every 7 s
                    // attackPrefab[0] spawns one unit above and lives 3 s; every 15 s
                    // attackPrefab[1] spawns here and lives 4 s. attackPrefab needs at least two
                    // entries.
                    attackdelta += Time.deltaTime;
                    if (attackdelta > 7f)
                    {
                        GetComponent<AudioSource>().Play();
                        attackdelta = 0f;
                        animator.SetTrigger("attack");
                        GameObject attack1 = Instantiate(attackPrefab[0], this.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                        Destroy(attack1, 3);
                    }

                    attackdelta2 += Time.deltaTime;
                    if (attackdelta2 > 15f)
                    {
                        GetComponent<AudioSource>().Play();
                        attackdelta2 = 0f;
                        animator.SetTrigger("attack");
                        GameObject attack2 = Instantiate(attackPrefab[1], this.transform.position, Quaternion.identity);
                        Destroy(attack2, 4);
                    }
                }
            }
            catch
            {

            }

            // After a gated hit, damageinterval stays false for just over 0.05 s of game time,
            // then resets so the next gated hit can land.
            if (damagecheck)
            {
                delta += Time.deltaTime;
                if (delta > 0.05f)
                {
                    delta = 0f;
                    damagecheck = false;
                    damageinterval = true;
                }
            }

            // While frozen, speeds and animation are held at zero each frame. Once melttime passes
            // freezetime, the tint, speeds and animator are restored and melttime resets for the
            // next freeze; with freezetime 2 the thaw comes about 2 s after freezing.
            if (frozen)
            {
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0f;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeedx = moveforcex;
                    nowspeedy = moveforcey;
                    animator.speed = 1f;
                }
                else
                {
                    nowspeedx = 0f;
                    nowspeedy = 0f;
                    animator.speed = 0f;
                }


            }

            // Poison damage is per frame: poison 5 removes 0.1 hp a frame, about 6 hp a second at
            // 60 fps. The hp > 0 check keeps the death branch from running a second time.
            if (poisoned && hp > 0)
            {
                hp = hp - poison / 50;
                slider.value = hp;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject kpoison = Instantiate(poisondeath);
                    kpoison.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(this.gameObject);
                }
            }

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Ignores further triggers once dead, since Destroy takes effect only at the end of the
        // frame.
        if (hp <= 0) return;
        // fire, embers, fireexplosion, ice and chaining2 respect damageinterval; thunder,
        // chaining, icefield and sparking apply whatever its state. Every branch except icefield
        // and sparking opens the 0.05 s window.
        if (other.tag == "fire")
        {
            if (damageinterval)
            {
                // embers
                float em = PlayerSetthings.Embers();
                if (em > 0)
                {
                    // Spawns Embers() pieces, where a fractional value rounds up (2.5 gives 3).
                    // Each is pushed up with force 30..299 and sideways with -200..199 and lives 3
                    // s.
                    for (float i = 0; i < em; i++)
                    {
                        GameObject e = Instantiate(embersPrefab, this.transform.position, Quaternion.identity);
                        e.GetComponent<Rigidbody2D>().AddForce(this.transform.up * Random.Range(30, 300));
                        e.GetComponent<Rigidbody2D>().AddForce(this.transform.right * Random.Range(-200, 200));
                        Destroy(e, 3);
                    }
                }

                animator.SetTrigger("damaged");
                hp = hp - magicdamage;
                damageinterval = false;
                damagecheck = true;
                // The fire projectile is removed so it counts as only one hit.
                Destroy(other.gameObject);

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = this.transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    SoundManager.Damage();
                }
            }

        }
        else if (other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");

                // Embers deal damage equal to the Embers() value, the same value that sets how
                // many are spawned from a fire hit.
                float damage = PlayerSetthings.Embers();

                animator.SetTrigger("damaged");
                hp = hp - damage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = this.transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    SoundManager.Damage();
                }
            }

        }
        else if (other.tag == "fireexplosion")
        {
            // Gated like fire, and like fire it sets damageinterval to false.
            if (damageinterval)
            {
                // Explosion damage comes from Explode(). The explosion object is removed only
                // after the death check, and only when the gate was open.
                float damage = PlayerSetthings.Explode();
                animator.SetTrigger("damaged");
                hp = hp - damage;
                damageinterval = false;
                damagecheck = true;

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = this.transform.position;
                    SoundManager.Fire();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = this.transform.position;
                    SoundManager.Damage();
                }

                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval)
            {
                // poison
                poison = PlayerSetthings.Poison();
                // The poison effect is attached as a child only once. Later ice hits still refresh
                // the poison strength but add no second effect.
                if (poison > 0 && !poisoned)
                {
                    GameObject poison =
                    Instantiate(poisonPrefab, this.transform.position, Quaternion.identity);
                    poison.transform.parent = this.transform;
                    poisoned = true;
                }


                float luck = PlayerSetthings.Luck();
                float icebreak = PlayerSetthings.Icebreak();
                float ice = PlayerSetthings.Icefield();
                // icefield
                if (ice > 0)
                {
                    // freezetime takes the Icefield value as its length in seconds.
                    GameObject iced = Instantiate(icefieldPrefab, this.transform.position, Quaternion.identity);
                    freezetime = ice;
                }

                // Instant kill applies only to an enemy that is already frozen. dice is 0..9, so
                // icebreak + luck of 3 kills on 0, 1 or 2, a 30% chance. hp set to 0 then goes
                // negative after the damage below and takes the normal death path.
                if (frozen && icebreak > 0)
                {
                    int dice = Random.Range(0, 10);
                    if (icebreak + luck > dice)
                    {
                        hp = 0f;
                    }
                }

                // Freeze chance per ice hit is (icebreak + ice + luck) in 10 against integer dice
                // 0..9; a total of 4 freezes on 0..3 (40%), and a total of 10 or more always
                // freezes.
                float randomdice = Random.Range(0, 10);
                if (randomdice < icebreak + ice + luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);

                    SoundManager.Freeze();
                }

                animator.SetTrigger("damaged");
                hp = hp - magicdamage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = this.transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = this.transform.position;
                    SoundManager.Ice();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = this.transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "icefield")
        {
            // Contact with a field can freeze with chance (ice + luck) in 10. It deals no damage
            // and ignores the hit gate, so the roll repeats on each new entry.
            float ice = PlayerSetthings.Icefield();
            float rand = Random.Range(0, 10);

            float luck = PlayerSetthings.Luck();

            if (rand < ice + luck)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);

                    SoundManager.Freeze();
            }
        }
        else if (other.tag == "thunder")
        {
            // chaining
            float chaining = PlayerSetthings.Chaining();
            // A chain starts from this position when Chaining is above zero. Thunder always deals
            // magicdamage and is not gated.
            if (chaining > 0)
            {
                PlayerSetthings.MakeChain(this.transform.position);
            }

            animator.SetTrigger("damaged");
            hp = hp - magicdamage;
            damageinterval = false;
            damagecheck = true;

            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);
                GameObject hit = Instantiate(HitT);
                hit.transform.position = this.transform.position;
                GameObject killed = Instantiate(Killed);
                killed.transform.position = this.transform.position;
                SoundManager.Thunder();
                Destroy(this.gameObject);
            }
            else
            {
                GameObject hit = Instantiate(HitT);
                hit.transform.position = this.transform.position;
                SoundManager.Damage();
            }
        }
        else if (other.tag == "chaining")
        {
            float damage = PlayerSetthings.Chaining();
            // Chain hits deal the Chaining value, and only a value above 7 starts a further chain
            // from this enemy.
            if (damage > 7)
            {
                PlayerSetthings.MakeChain(this.transform.position);
            }

            animator.SetTrigger("damaged");
            hp = hp - damage;
            damageinterval = false;
            damagecheck = true;

            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);
                GameObject hit = Instantiate(HitT);
                hit.transform.position = this.transform.position;
                GameObject killed = Instantiate(Killed);
                killed.transform.position = this.transform.position;
                SoundManager.Thunder();
                Destroy(this.gameObject);
            }
            else
            {
                GameObject hit = Instantiate(HitT);
                hit.transform.position = this.transform.position;
                SoundManager.Damage();
            }
        }
        else if (other.tag == "chaining2")
        {
            // Same damage as chaining, but gated, and it never starts another chain.
            if (damageinterval)
            {
                float damage = PlayerSetthings.Chaining();
                animator.SetTrigger("damaged");
                hp = hp - damage;
                damageinterval = false;
                damagecheck = true;

                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = this.transform.position;
                    GameObject killed = Instantiate(Killed);
                    killed.transform.position = this.transform.position;
                    SoundManager.Thunder();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = this.transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "sparking")
        {
            float sp = PlayerSetthings.Sparking();
            animator.SetTrigger("damaged");
            // Removes a share of the current hp: sp 5 removes 10%, so 50 hp becomes 45. This
            // branch has no death check.
            hp = hp - (hp * sp * 2) / 100;
            GameObject hit = Instantiate(HitT);
            hit.transform.position = this.transform.position;
            SoundManager.Spark();
        }
        // Every branch ends here, so the health bar always shows the current hp after any trigger.
        slider.value = hp;
    }

    /// <summary>
    /// Runs on every physics step while touching the player, so contact damage repeats while the
    /// touch lasts and is not gated by damageinterval.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float sca = PlayerSetthings.Scapegoat();
            if (sca > 0)
            {
                // Scapegoat chance is (sca + luck) in 100 against dice 0..99. On success
                // GameManager.ScapeGoat handles the touch at this position and no damage is dealt
                // on this step.
                float sdice = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (sdice < sca + luck)
                {
                    GameObject manager = GameObject.Find("GameManager");
                    manager.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }

            // A frozen enemy deals no contact damage. direction tells GameManager which side the
            // enemy is on: -1 when the player is to its left.
            if (!frozen)
            {
                player = GameObject.FindWithTag("Player");
                if (player.transform.position.x < this.transform.position.x)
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
                // Chance of luck in 10 (luck 3 gives 30%) that this touch's damage is multiplied
                // by 0.8; attackdamage itself is kept.
                if (luck > Random.Range(0, 10))
                {
                    damage = damage * 0.8f;
                }
                manager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }
}

/*
 * Drives a ground enemy that walks along x toward the object tagged Player, shows its hit points
 * on a child slider of its canvas, and reacts to player spells by trigger tag. Update moves it,
 * reopens a short hit window after each hit, runs the freeze clock and applies poison each frame.
 * OnTriggerEnter2D applies spell damage, spawns effects and destroys the enemy on a kill, and
 * OnTriggerStay2D hurts the player through GameManager on contact. The hit window is the
 * damageinterval and damagecheck pair: a hit closes it and Update reopens it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy0 : MonoBehaviour
{
    [SerializeField]
    float hp = 2.0f;
    /// <summary>
    /// True while a windowed hit can land; each such hit sets it false, and Update sets it back
    /// once damagecheck has run for just over 0.05 seconds. The icefield and sparking tags ignore
    /// it.
    /// </summary>
    bool damageinterval = true;
    public Canvas canvas;
    Slider slider;
    [SerializeField]
    public float moveforce = 0.02f;
    /// <summary>
    /// Set by each windowed hit to start the delta timer in Update.
    /// </summary>
    bool damagecheck;
    float delta;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    /// <summary>
    /// Speed Update actually moves by: zero while frozen, moveforce otherwise.
    /// </summary>
    float nowspeed;
    /// <summary>
    /// Set by ice and icefield hits; while true, facing stays fixed, movement and animation stop
    /// and contact damage is skipped.
    /// </summary>
    bool frozen;
    /// <summary>
    /// Seconds a freeze lasts; an ice hit overwrites it with the Icefield value whenever that is
    /// above zero.
    /// </summary>
    public float freezetime = 2;
    /// <summary>
    /// Freeze clock, reset only when a freeze ends, so refreezing an already frozen enemy does not
    /// lengthen the current freeze.
    /// </summary>
    public float melttime;
    public Animator animator;
    GameObject player;
    float attackdamage = 1.0f;
    float magicdamage;
    int direction;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;

    /// <summary>
    /// Poison strength, refreshed on every windowed ice hit; Update subtracts a fiftieth of it from
    /// hp each frame.
    /// </summary>
    float poison;

    /// <summary>
    /// Once an ice hit sets it, nothing here clears it, so poison ticks until death.
    /// </summary>
    bool poisoned;

    public GameObject poisondeath;

    // Start is called before the first frame update
    void Start()
    {
        nowspeed = moveforce;
        // If several children are named Slider, the last one found wins.
        foreach (Transform t in canvas.transform)
        {
            if (t.name == "Slider")
            {
                slider = t.GetComponent<Slider>();
            }
        }
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        // Read once here, so every magic-damage hit on this enemy uses the value at spawn time.
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement and poison are per frame rather than scaled by time, so this check is what
        // stops them while the game is paused.
        if (Time.timeScale != 0)
        {
            // Reading the transform of a destroyed player throws, and the catch retargets to the
            // object named MainCamera. Here the hit-window timer is inside the try, so a frame
            // that throws does not advance it.
            try
            {
                // Equal x counts as the right-hand case, so the enemy moves right.
                if (player.transform.position.x < transform.position.x)
                {
                    transform.Translate(-nowspeed, 0, 0);
                    // Facing changes only when not frozen, so a frozen enemy keeps its last
                    // facing; the slider's x scale flips together with the body's.
                    if (!frozen)
                    {
                        transform.localScale = new Vector3(1.5f, 1.5f, 1);
                        slider.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                    }
                }
                else
                {
                    transform.Translate(nowspeed, 0, 0);
                    if (!frozen)
                    {
                        transform.localScale = new Vector3(-1.5f, 1.5f, 1);
                        slider.transform.localScale = new Vector3(-0.5f, 0.5f, 1);
                    }
                }
                if (damagecheck)
                {
                    delta += Time.deltaTime;
                    // Above 0.05 seconds the window reopens; at 60 frames per second, about 0.0167
                    // seconds each, that takes three or four frames.
                    if (delta > 0.05f)
                    {
                        delta = 0.0f;
                        damagecheck = false;
                        damageinterval = true;
                    }
                }
            }
            catch
            {
                player = GameObject.Find("MainCamera");
            }
            // Movement already ran this frame, so the first frozen frame still moves at the old
            // speed. With freezetime 2 the enemy then stays still until melttime passes 2 seconds,
            // when colour, speed and animation are restored.
            if (frozen)
            {
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0.0f;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeed = moveforce;
                    animator.speed = 1.0f;
                }
                else
                {
                    nowspeed = 0.0f;
                    animator.speed = 0.0f;
                }
            }
            // Poison deals poison / 50 per frame: with poison 1 that is 0.02, so 2 hp lasts 100
            // frames. The hp > 0 check stops ticks once dead.
            if (poisoned && hp > 0)
            {
                hp -= poison / 50.0f;
                slider.value = hp;
                if (hp <= 0.0f)
                {
                    // A poison kill awards 200 and spawns poisondeath in place of the Killed
                    // effect.
                    ScoreManager.KillScore(200);
                    GameObject poisondeath1 = Instantiate(poisondeath);
                    poisondeath1.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Dispatches on the other collider's tag. Most branches act only while damageinterval is open
    /// and close it after dealing damage. A kill awards score, spawns that spell's hit effect plus
    /// Killed, plays a sound and destroys this enemy; a survivor gets the hit effect and the damage
    /// sound. Fire, embers, fireexplosion and ice projectiles are destroyed on impact, while
    /// thunder and chaining colliders are left alive.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "fire")
        {
            if (damageinterval)
            {
                float embers = PlayerSetthings.Embers();
                if (embers > 0.0f)
                {
                    // Spawns one ember per started unit of Embers(): for 2.5 the loop runs for i =
                    // 0, 1 and 2, giving three. With int bounds, Random.Range excludes its
                    // maximum, so the upward push is 30 to 299 and the sideways push -200 to 199;
                    // each ember is removed after 3 seconds.
                    for(float i = 0; i < embers; i++)
                    {
                        GameObject ember1 = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        ember1.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        ember1.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(ember1, 3.0f);
                    }
                }
                // Damage comes after the embers spawn, so embers also appear on the killing blow.
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(100);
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
            if (damageinterval)
            {
                Debug.Log("embershit");
                // The same Embers() value that sets the ember count on a fire hit is the damage
                // each ember deals.
                float embers = PlayerSetthings.Embers();
                hp -= embers;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    // An ember kill awards 200, twice a direct fire kill.
                    ScoreManager.KillScore(200);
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
            // Like the other hits, an explosion closes the hit window, so only one of several
            // explosions lands in the same window.
            if (damageinterval)
            {
                float explode = PlayerSetthings.Explode();
                hp -= explode;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(200);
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
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval)
            {
                // Poison is read on every windowed ice hit, but the poison field child is attached
                // only on the first poisoning, so later hits refresh the strength without adding
                // more fields.
                poison = PlayerSetthings.Poison();
                if (poison > 0.0f)
                {
                    if (!poisoned)
                    {
                        GameObject poisonfield1 = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                        poisonfield1.transform.parent = transform;
                    }
                    poisoned = true;
                }
                float icebreak = PlayerSetthings.Icebreak();
                float luck = PlayerSetthings.Luck();
                float icefield = PlayerSetthings.Icefield();

                
                // A positive Icefield value both spawns an ice field at the enemy and sets how
                // many seconds this enemy's freezes last.
                if (icefield>0.0f)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }
                // Ice break only applies to an enemy frozen before this hit. The roll is an int
                // from 0 to 9: with luck 1 and icebreak 2, rolls 0 to 2 kill, a 30 percent chance,
                // and hp 0 then triggers the kill path below.
                if (frozen&&icebreak>0.0f)
                {
                    int ran = UnityEngine.Random.Range(0, 10);
                    if (luck+icebreak > ran)
                    {
                        hp = 0;
                    }
                }
                // Freezing is set after the ice-break roll so the roll sees the earlier state;
                // melttime is left alone, so an ongoing freeze keeps its remaining time.
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1.0f, 1f);
                SoundManager.Freeze();
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(100);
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
            // Ice field contact ignores the hit window and deals no damage. An int roll from 0 to
            // 9 is compared with icefield + luck: 2 and 1 freeze on rolls 0 to 2, a 30 percent
            // chance, and a sum of 10 or more always freezes. The freeze uses whatever freezetime
            // already holds.
            float icefield = PlayerSetthings.Icefield();
            float ran = UnityEngine.Random.Range(0, 10);
            float luck = PlayerSetthings.Luck();
            
            if ((ran < icefield+luck))
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1.0f, 1f);
                SoundManager.Freeze();
            }
        }
        else if (other.tag == "thunder")
        {
            if (damageinterval)
            {
                // At any Chaining level above zero, a thunder hit starts a chain from this enemy's
                // position.
                float chaining = PlayerSetthings.Chaining();
                if (chaining > 0.0f)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                Debug.Log("骸骨は" + magicdamage.ToString() + "のダメージを受けた");
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(100);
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
        else if (other.tag == "chaining")
        {
            if (damageinterval)
            {
                float chaining = PlayerSetthings.Chaining();
                // A chain link starts a further chain only when Chaining exceeds 7, and it deals
                // the Chaining value as damage, not magicdamage.
                if(chaining > 7.0f)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                Debug.Log("骸骨は" + chaining.ToString() + "のダメージを受けた");
                hp -= chaining;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(100);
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
        else if(other.tag== "chaining2")
        {
            if (damageinterval)
            {
                // Deals the same Chaining damage but never starts another chain.
                float chaining = PlayerSetthings.Chaining();
                Debug.Log("骸骨は" + chaining.ToString() + "のダメージを受けた");
                hp -= chaining;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(100);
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
        else if(other.tag == "sparking")
        {
            // Takes a share of current hp and ignores the window: hp * sparking * 2 / 100, so
            // sparking 5 removes 10 percent, turning 2 hp into 1.8. Each later spark takes the
            // same fraction of what remains.
            float sparking = PlayerSetthings.Sparking();
            hp -= (hp * sparking * 2) / 100;
            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            SoundManager.Spark();
        }
        // Runs after every branch, even for tags that matched nothing; Destroy takes effect at the
        // end of the frame, so the slider still exists after a kill.
        slider.value = hp;
    }

    /// <summary>
    /// Called on each physics step while the player overlaps this trigger, so damage is requested
    /// repeatedly while they touch.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if(scapegoat > 0.0f)
            {
                // An int roll from 0 to 99 against scapegoat + luck: 5 and 1 give a 6 percent
                // chance. On success, GameManager.ScapeGoat gets this position and the method
                // returns without hurting the player.
                float ran = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if(ran < scapegoat + luck)
                {
                    GameObject gameManager = GameObject.Find("GameManager");
                    gameManager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
            // Frozen enemies deal no contact damage, though the scapegoat roll above still runs
            // for them.
            if (!frozen)
            {
                // direction is -1 when the player is to the left, otherwise 1, and is passed to
                // DecreaseHp with the damage.
                if (player.transform.position.x < transform.position.x)
                {
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }
                GameObject gameManager = GameObject.Find("GameManager");
                float luck = PlayerSetthings.Luck();
                float damage = attackdamage;
                // With luck 3, an int roll from 0 to 9 passes on 0, 1 or 2, so 30 percent of
                // contacts deal 0.8 of attackdamage.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                gameManager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }
}

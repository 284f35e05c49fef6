/*
 * Drives a flying enemy that closes on the object tagged Player along both x and y, shows its hit
 * points on a child slider of its canvas, and reacts to player spells by trigger tag. Update moves
 * it, reopens the short hit window, runs the freeze clock and applies poison each frame.
 * OnTriggerEnter2D applies spell damage and kills, and OnTriggerStay2D hurts the player through
 * GameManager on contact. Every kill awards the exp field as score. Thunder-type hits deal double
 * damage, and the thunder and chaining tags land even while the window is closed, though they
 * still close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy1 : MonoBehaviour
{
    [SerializeField]
    float hp = 2.0f;
    /// <summary>
    /// Open window for windowed hits; a hit closes it and Update reopens it just over 0.05 seconds
    /// later.
    /// </summary>
    bool damageinterval = true;
    public Canvas canvas;
    Slider slider;
    [SerializeField]
    public float moveforcex = 0.02f;
    /// <summary>
    /// Per-frame step along y, also restored after a freeze.
    /// </summary>
    public float moveforcey = 0.01f;
    bool damagecheck;
    float delta;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    /// <summary>
    /// The two speeds Update moves by; both are zero while frozen.
    /// </summary>
    float nowspeedx;
    float nowspeedy;
    /// <summary>
    /// Set by ice and icefield hits; stops movement, animation, facing changes and contact damage.
    /// </summary>
    bool frozen;
    /// <summary>
    /// Seconds a freeze lasts, overwritten by a positive Icefield value on each windowed ice hit.
    /// </summary>
    public float freezetime = 2;
    /// <summary>
    /// Reset only when a freeze ends, so a refreeze keeps the current freeze's remaining time.
    /// </summary>
    public float melttime;
    public Animator animator;
    GameObject player;
    /// <summary>
    /// Contact damage per stay callback before the luck reduction.
    /// </summary>
    public float attackdamage = 1.5f;
    float magicdamage;
    int direction;
    /// <summary>
    /// Score awarded by every kill path, including poison.
    /// </summary>
    public int exp;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;

    /// <summary>
    /// Strength refreshed on each windowed ice hit; the poison tick subtracts a fiftieth of it per
    /// frame.
    /// </summary>
    float poison;

    /// <summary>
    /// Never cleared here, so poison continues until death.
    /// </summary>
    bool poisoned;

    public GameObject poisondeath;

    // Start is called before the first frame update
    void Start()
    {
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;
        // With several children named Slider, the last one wins.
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
        // Read once, so magic-damage hits use the value at spawn time.
        magicdamage = PlayerSetthings.MagicDamage();
    }

    // Update is called once per frame
    void Update()
    {
        // Movement and poison are per frame, so this check is what halts them while paused.
        if(Time.timeScale != 0)
        {
            // Reading a destroyed player's transform throws, and the catch retargets to the object
            // named MainCamera.
            try
            {
                // Equal x moves right; facing is kept while frozen and the slider's x scale flips
                // together with the body's.
                if (player.transform.position.x < transform.position.x)
                {
                    transform.Translate(-nowspeedx, 0, 0);
                    if (!frozen)
                    {
                        transform.localScale = new Vector3(3, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                    }
                }
                else
                {
                    transform.Translate(nowspeedx, 0, 0);
                    if (!frozen)
                    {
                        transform.localScale = new Vector3(-3, 3, 1);
                        slider.transform.localScale = new Vector3(-0.5f, 0.5f, 1);
                    }
                }
                // Vertical chase on its own axis, so diagonal travel combines both steps; equal y
                // moves up.
                if (player.transform.position.y < transform.position.y)
                {
                    transform.Translate(0, -nowspeedy, 0);
                }
                else
                {
                    transform.Translate(0, nowspeedy, 0);
                }
            }
            catch
            {
                player = GameObject.Find("MainCamera");
            }
            // Outside the try, so it advances even on a frame where the player lookup throws. At
            // 60 frames per second the 0.05 second window reopens after three or four frames.
            if (damagecheck)
            {
                delta += Time.deltaTime;
                if (delta > 0.05f)
                {
                    delta = 0.0f;
                    damagecheck = false;
                    damageinterval = true;
                }
            }
            // Movement already used the old speeds this frame; from the next frame both are zero
            // until melttime exceeds freezetime, then speeds, colour and animation return.
            if (frozen)
            {
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0.0f;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeedx = moveforcex;
                    nowspeedy = moveforcey;
                    animator.speed = 1.0f;
                }
                else
                {
                    nowspeedx = 0.0f;
                    nowspeedy = 0.0f;
                    animator.speed = 0.0f;
                }
            }
            // Poison deals poison / 50 per frame: poison 1 removes 0.02, so 2 hp lasts 100 frames.
            if (poisoned && hp > 0)
            {
                hp -= poison / 50.0f;
                slider.value = hp;
                if (hp <= 0.0f)
                {
                    // A poison kill spawns poisondeath instead of Killed.
                    ScoreManager.KillScore(exp);
                    GameObject poisondeath1 = Instantiate(poisondeath);
                    poisondeath1.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Dispatches on the other collider's tag, closing the hit window after damage. A kill spawns
    /// that spell's hit effect plus Killed, plays a sound, awards exp and destroys this enemy; a
    /// survivor gets the hit effect and the damage sound.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Destroy waits until the end of the frame, so this keeps a second collider in the same
        // frame from killing and scoring again.
        if (hp <= 0) return;
        if (other.tag == "fire")
        {
            if (damageinterval)
            {
                float embers = PlayerSetthings.Embers();
                if (embers > 0.0f)
                {
                    // Spawns one ember per started unit of Embers(), three for 2.5. The int
                    // Random.Range excludes its maximum, giving an upward push of 30 to 299 and a
                    // sideways push of -200 to 199; embers are removed after 3 seconds.
                    for (float i = 0; i < embers; i++)
                    {
                        GameObject ember1 = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        ember1.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        ember1.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(ember1, 3.0f);
                    }
                }
                // Damage comes after the embers spawn, so a killing blow still spawns them.
                hp -= magicdamage;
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
        else if (other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");
                // The ember count value is also each ember's damage.
                float embers = PlayerSetthings.Embers();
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
            if (damageinterval)
            {
                // Explosions close the hit window, so only one of overlapping explosions lands.
                float explode = PlayerSetthings.Explode();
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
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval)
            {
                // Strength is refreshed on every hit, while the poison field child is attached
                // only on the first poisoning.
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
                float luck = PlayerSetthings.Luck();
                float icebreak = PlayerSetthings.Icebreak();
                float icefield = PlayerSetthings.Icefield();
                // A positive Icefield both spawns a field here and sets this enemy's freeze length
                // in seconds.
                if (icefield > 0.0f)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }
                // Only for an enemy already frozen: with icebreak 2 and luck 1, int rolls 0 to 2
                // out of 0 to 9 set hp to 0, a 30 percent instant kill.
                if (frozen && icebreak > 0.0f)
                {
                    int ran = UnityEngine.Random.Range(0, 10);
                    if (icebreak + luck > ran)
                    {
                        hp = 0;
                    }
                }
                // Set after the roll so the roll sees the earlier state; melttime is not reset.
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1.0f, 1f);
                SoundManager.Freeze();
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
            float icefield = PlayerSetthings.Icefield();
            // No hit window and no damage. An int roll from 0 to 9 freezes when below icefield +
            // luck, so 2 and 1 give 30 percent. The length is the current freezetime.
            float ran = UnityEngine.Random.Range(0, 10);
            float luck = PlayerSetthings.Luck();
            
            if ((ran < icefield +luck))
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1.0f, 1f);
                SoundManager.Freeze();
            }
        }
        else if (other.tag == "thunder")
        {
            // Ignores damageinterval, so every thunder contact deals magicdamage * 2. It still
            // closes the window, blocking windowed hits such as fire and ice for about 0.05
            // seconds. Any Chaining level starts a chain here.
            float chaining = PlayerSetthings.Chaining();
            if (chaining > 0.0f)
            {
                PlayerSetthings.MakeChain(transform.position);
            }
            hp -= magicdamage*2;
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
            // Also ignores the window. A further chain starts only above Chaining 7, and damage is
            // twice the Chaining value: Chaining 3 deals 6.
            if (chaining > 7.0f)
            {
                PlayerSetthings.MakeChain(transform.position);
            }
            hp -= chaining*2;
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
            if (damageinterval)
            {
                // Windowed, twice the Chaining value as damage, and never starts another chain.
                float chaining = PlayerSetthings.Chaining();
                Debug.Log("骸骨は" + chaining.ToString() + "のダメージを受けた");
                hp -= chaining*2;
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
            // Ignores the window and takes hp * sparking * 2 / 100 of current hp: sparking 5 turns
            // 2 hp into 1.8.
            float sparking = PlayerSetthings.Sparking();
            hp -= (hp * sparking * 2) / 100;
            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            SoundManager.Spark();
        }
        // Runs after every branch, including unmatched tags; the slider still exists after a kill
        // because Destroy is deferred.
        slider.value = hp;
    }

    /// <summary>
    /// Called each physics step while overlapping the player, so damage is requested repeatedly
    /// during contact.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0.0f)
            {
                // An int roll from 0 to 99 against scapegoat + luck, 6 percent for 5 and 1. On
                // success the method returns before any damage, even when frozen.
                float ran = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (ran < scapegoat + luck)
                {
                    GameObject gameManager = GameObject.Find("GameManager");
                    gameManager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
            // Frozen enemies skip contact damage.
            if (!frozen)
            {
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
                // With luck 3, int rolls 0 to 2 out of 0 to 9 cut the damage to 0.8 times, so 1.5
                // becomes 1.2.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                gameManager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }
}

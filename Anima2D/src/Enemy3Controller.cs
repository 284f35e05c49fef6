/*
 * Drives one enemy. It walks toward the player and spawns attackPrefab[0] every 3 seconds. After
 * its third spawn it retreats fast with its collider off, and it is destroyed once it is over 15
 * units from the player. Update runs movement, the hit cooldown, thawing and poison.
 * OnTriggerEnter2D turns tagged spell hits into damage, freezing, poison and chains, using stats
 * read from PlayerSetthings. The slider mirrors hp, and OnTriggerStay2D hurts the player through
 * the GameManager on contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy3Controller : MonoBehaviour
{
    Slider slider;//상단 슬라이더
    public float moveforcex = 0.02f;
    public float moveforcey = 0.01f;
    public int exp;
    /// <summary>
    /// Seconds a freeze lasts; an ice hit while the icefield stat is above zero overwrites it with
    /// that stat.
    /// </summary>
    public float freezetime= 2f;
    public Canvas canvas;
    public float attackdamage = 1.5f;
    /// <summary>
    /// Current health; Start also makes it the slider's maximum, so the inspector value is both
    /// starting and full health.
    /// </summary>
    public float hp;
    bool damagecheck;
    float delta;
    public GameObject HitF;//파이어효과
    public GameObject HitI;//아이스효과
    public GameObject HitT;//썬더효과
    public GameObject Killed;//죽는 연기 효과
    float nowspeedx;
    float nowspeedy;
    /// <summary>
    /// While true, Update skips movement and the attack timer, and contact does no damage to the
    /// player.
    /// </summary>
    bool frozen;

    /// <summary>
    /// Seconds spent frozen so far; passing freezetime thaws the enemy.
    /// </summary>
    public float melttime;
    public Animator animator;
    GameObject player;

    /// <summary>
    /// Read once in Start, so later changes to the player's magic damage do not reach an enemy
    /// already alive.
    /// </summary>
    private float magicdamage;
    int direction;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;

    void Start() 
    {
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;
        // Only direct children of the canvas are searched; if several are named Slider the last
        // wins, and if none is, slider stays null and the next line throws.
        foreach (Transform child in canvas.transform)//캔버스 내부의 자식들을 탐색
        {
            if (child.name == "Slider")//child중 Slider이름의 객체를 찾아
            {
                slider = child.GetComponent<Slider>();//슬라이더에 접근한다
            }
        }
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        magicdamage = PlayerSetthings.MagicDamage();
        attackednumber = 0;
    }


    void Update()
    {
        // Nothing here runs while the time scale is zero, so movement, timers, thawing and poison
        // all stop.
        if (Time.timeScale != 0)
        {
            if (!frozen)
            {
                // The attack timer advances only while not frozen, so a freeze also delays the
                // next attack.
                attackdelta += Time.deltaTime;

                // Every 3 seconds one attack is spawned at the enemy's x and y with z 0; this
                // keeps going during the retreat too.
                if (attackdelta > 3)
                {
                    attackdelta = 0;
                    GameObject attack = Instantiate(attackPrefab[0]);
                    attack.transform.position = new Vector3(transform.position.x,
                        transform.position.y, 0);
                    // After the third spawn attackednumber is 3, and the retreat branch below
                    // takes over.
                    attackednumber++;
                }
            
            
                // If anything here throws, for example reading the transform of a player that was
                // never found, the catch sends the enemy left at retreat speed with its collider
                // off.
                try
                {
                    if (attackednumber <= 2)
                    {
                        if (player.transform.position.x < transform.position.x)
                        {
                            key = -1;
                        }
                        else
                        {
                            key = 1;
                        }
                        transform.Translate(key * 0.01f, 0, 0);
                        if (key != 0)
                            transform.localScale = new Vector3(-3 * key, 3, 1);
                        //슬라이더도 이동
                        slider.transform.localScale = new Vector3(0.5f * -key, 0.5f, 1);
                    }
                    else
                    {
                        // Retreat moves ten times the chase speed in the last chase direction;
                        // movement here and in the chase is per frame, not per second.
                        transform.Translate(key * 0.1f, 0, 0);
                        GetComponent<BoxCollider2D>().enabled = false;
                    }
                    // Removed once the player is more than 15 units to its right, or, once it
                    // leaves, more than 15 units to its left.
                    if(player.transform.position.x-transform.position.x>15 || attackednumber > 2 && transform.position.x-player.transform.position.x>15)
                    {
                        Destroy(gameObject);
                    }
                }
                catch
                {
                    key = -1;
                    transform.Translate(key * 0.1f, 0, 0);
                    GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            // A gated hit closes damageinterval; once more than 0.05 seconds have added up here,
            // it reopens for the next hit.
            if (damagecheck)
            {
                delta += Time.deltaTime;
                if (delta > 0.05f)//같은 피격을 받아도 무시함
                {
                    delta = 0;
                    damagecheck = false;
                    damageinterval = true;
                }
            }

            if (frozen)
            {
                // With freezetime 2, the thaw comes on the first frame after 2 seconds of frozen
                // time; until then animator speed stays zero.
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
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

            // Poison drains poison/50 each frame, not each second: poison 5 costs 0.1 per frame,
            // about 6 hp per second at 60 frames. Once set, poisoned stays true.
            if(poisoned && hp > 0)
            {
                hp -= poison / 50;
                slider.value = hp;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    // Poison deaths show only the poisondeath effect, not the Killed smoke.
                    GameObject poisondeath1 = Instantiate(poisondeath);
                    poisondeath1.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Destroy takes effect at the end of the frame, so this stops later triggers in the same
        // frame from scoring the kill again.
        if (hp <= 0) return;
        if (other.tag=="fire")
        {
            // Branches that check damageinterval take one hit per cooldown; thunder, chaining,
            // icefield and sparking skip that check.
            if (damageinterval)
            {
                float fie = PlayerSetthings.Embers();
                if (fie > 0)
                {
                    // The loop runs for whole steps below fie, so fie 2.5 spawns 3 embers and fie
                    // 1 spawns 1.
                    for (float i = 0; i < fie; i++)
                    {
                        var embers = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        // With int arguments Random.Range excludes the upper bound: upward force
                        // 30 to 299, sideways -200 to 199.
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));//불씨 흩뜨리기
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embers, 3f);
                    }
                }
                animator.SetTrigger("damaged");
                hp -= magicdamage;
                damageinterval = false; //피격확인x
                damagecheck = true;
                Destroy(other.gameObject);//파이어볼은 바로 사라짐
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

        else if(other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");
                // The Embers stat that sets the ember count on a fire hit is also the damage here.
                float fie = PlayerSetthings.Embers();
                animator.SetTrigger("damaged");
                hp -= fie;
                damageinterval = false; //피격확인x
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
                float fie = PlayerSetthings.Explode();
                animator.SetTrigger("damaged");
                hp -= fie;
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

        else if(other.tag=="ice")
        {
            if (damageinterval)
            {
				// Poison starts once: its effect is parented to the enemy so it follows it, and
				// later ice hits only refresh the stored strength.
				poison = PlayerSetthings.Poison();
				if (poison > 0 && !poisoned)
				{
					GameObject poisonEffect = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
					poisonEffect.transform.parent = transform;
					poisoned = true;
				}

                float luck = PlayerSetthings.Luck();
                float icebreak = PlayerSetthings.Icebreak();
                float icefield = PlayerSetthings.Icefield();
                if(icefield > 0)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }
                // Shatter uses the frozen state from before this hit. The roll is 20 to 99, so
                // icebreak 30 plus luck 10 kills on 20 to 39, a 25 percent chance. The damage
                // below then pushes hp under zero onto the death path.
                if (frozen && icebreak > 0)
                {
                    float die = Random.Range(20, 100);
                    if (icebreak + luck > die)
                    {
                        hp = 0;
                    }
                }
                
              
                
                // The roll is 0 to 9, so a total of 3 freezes on 0, 1 or 2, 30 percent, and 10 or
                // more always freezes. Freezing again while frozen keeps the running melttime.
                float chance = Random.Range(0, 10);
                if (chance < icebreak+icefield+luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                    SoundManager.Freeze();
                }
                animator.SetTrigger("damaged");
                hp -= magicdamage;
                damageinterval = false; //피격확인x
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
            // Touching an ice field only rolls for a freeze, icefield plus luck against 0 to 9,
            // and does no damage.
            float icefield = PlayerSetthings.Icefield();
            float chance = Random.Range(0, 10);
            float luck = PlayerSetthings.Luck();
            if (chance < icefield+luck)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                SoundManager.Freeze();
            }

        }

        else if(other.tag=="thunder")
        {
            // Any chaining stat above zero starts a chain here, and the thunder object is not
            // destroyed.
            float cha = PlayerSetthings.Chaining();
            if (cha > 0)
            {
                PlayerSetthings.MakeChain(transform.position);
            }

            animator.SetTrigger("damaged"); 
            hp -= magicdamage;
            damageinterval = false; //피격확인x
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
        else if(other.tag=="chaining")
        {
            float cha = PlayerSetthings.Chaining();
            // A chain hit spreads further only when the stat exceeds 7, and its damage equals the
            // stat.
            if (cha > 7)
            {
                PlayerSetthings.MakeChain(transform.position);
            }
            animator.SetTrigger("damaged");
            hp -= cha;
            damageinterval = false; //피격확인x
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

        else if(other.tag=="chaining2")
        {
            // chaining2 hits are gated and never spread further.
            if (damageinterval)
            {
                float cha = PlayerSetthings.Chaining();
                animator.SetTrigger("damaged");
                hp -= cha;
                damageinterval = false; //피격확인x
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
            float spa = PlayerSetthings.Sparking();
            animator.SetTrigger("damaged");
            // Takes spa*2 percent of current health: spa 10 on 50 hp removes 10, leaving 40.
            hp -= (hp*spa*2)/100;
            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            SoundManager.Spark();
        }
                slider.value = hp;//슬라이더의 value와 바인딩
    }
    /// <summary>
    /// Starts open so the first hit lands.
    /// </summary>
    bool damageinterval = true;
    int key;
    /// <summary>
    /// Attacks spawned so far; above 2 the enemy retreats instead of chasing.
    /// </summary>
    int attackednumber = 0;
    float attackdelta;
    float attackdelta2;
    public GameObject[] attackPrefab;
    int lookat;
    public GameObject poisonPrefab;
    float poison = 0.0f ;
    bool poisoned = false;
    public GameObject poisondeath;
    /// <summary>
    /// Called every physics step while touching the player, so the scapegoat roll and the damage
    /// repeat for as long as contact lasts.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scp = PlayerSetthings.Scapegoat();
            if (scp > 0)//염소 대신 죽을 확률
            {
                // The roll is 0 to 99, so scp 5 plus luck 5 succeeds on 0 to 9, 10 percent per
                // step; success hands the position to ScapeGoat and skips this step's damage.
                float die = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if(die<scp+luck)
                {
                    GameObject target = GameObject.Find("GameManager");
                    target.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }

            // A frozen enemy deals no contact damage, though the scapegoat roll above still runs.
            if (!frozen)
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
                GameObject target1 = GameObject.Find("GameManager");
                float luck = PlayerSetthings.Luck();
                float damage = attackdamage;
                // The 20 percent cut applies to this touch only: 1.5 becomes 1.2.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                // direction pushes the player away from the enemy's side: -1 when the player is to
                // its left.
                target1.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
            
        }
        
    }
}

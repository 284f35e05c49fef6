/*
 * Drives a 2D enemy that chases the player, fires two kinds of projectile on timers, and reacts to
 * the player's spells by the tag of whatever enters its trigger. Each frame, Update moves it
 * toward the player by nowspeedx/nowspeedy and runs the attack timers while it is not frozen.
 * Update also counts down the short hit lockout, the freeze and the poison drain. OnTriggerEnter2D
 * subtracts hp using values from PlayerSetthings, spawns hit effects, and at hp of zero or below
 * reports exp to ScoreManager and destroys the enemy. A hit clears damageinterval and sets
 * damagecheck, and Update restores damageinterval after about 0.05 seconds. OnTriggerStay2D
 * damages the player through GameManager while the two overlap, unless the enemy is frozen.
 */
using UnityEngine;
using UnityEngine.UI;
public class Mandragora : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    /// <summary>
    /// Located in Start among the canvas children by the name "Slider"; every hp change below is
    /// mirrored into it.
    /// </summary>
    private Slider slider;
    public float hp;
    /// <summary>
    /// True while the post-hit lockout is running; it is the only flag that lets Update advance
    /// delta.
    /// </summary>
    private bool damagecheck = false;
    private float delta = 0f;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    public float moveforcex = 0.02f;
    public float moveforcey = 0.01f;
    /// <summary>
    /// Distance moved per frame, not per second, since Translate is not scaled by deltaTime; the
    /// freeze logic forces it and nowspeedy to 0.
    /// </summary>
    private float nowspeedx;
    private float nowspeedy;
    private bool frozen = false;
    public float freezetime = 2f;
    /// <summary>
    /// Seconds spent frozen so far; reset only when the enemy thaws.
    /// </summary>
    public float melttime;
    public Animator animator;
    private GameObject player;
    /// <summary>
    /// Read once in Start, so every fire, ice and thunder hit on this enemy uses the same value for
    /// its whole life.
    /// </summary>
    private float magicdamage;
    private int direction;
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Refreshed from PlayerSetthings on every ice hit; while poisoned, Update drains poison/50 hp
    /// per frame.
    /// </summary>
    private float poison;
    private bool poisoned;
    public GameObject poisondeath;
    private float attackdelta;
    private float attackdelta2;
    public GameObject[] attackPrefab;
    public float attackdamage = 1.5f;
    /// <summary>
    /// Gate checked by most hit branches; false means a hit landed within roughly the last 0.05
    /// seconds.
    /// </summary>
    private bool damageinterval = true;
    /// <summary>
    /// -1 when the player is to the left, 1 otherwise; it also sets the sideways sign of the
    /// projectiles' force.
    /// </summary>
    private int lookat;
    // Use this for initialization
    void Start()
    {
        // The current speeds start at the configured forces and are restored to them after each
        // thaw.
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;
        // If several children are named "Slider", the last one wins; the code needs at least one,
        // because the next line uses slider.
        foreach (Transform child in canvas.transform)
        {
            if (child.name == "Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        // Cached here, so this must run before any trigger handler uses magicdamage.
        magicdamage = PlayerSetthings.MagicDamage();
    }

    // Update is called once per frame
    void Update()
    {
        // With timeScale at 0, nothing moves, ticks or drains.
        if (Time.timeScale != 0)
        {

            try
            {
                if (player.transform.position.x < transform.position.x)
                { //incase the monster must 음수 방향으로 가야할 때
                    lookat = -1;
                    // At the default 0.02 the enemy steps 0.02 units left each frame toward the
                    // player.
                    transform.Translate(nowspeedx * lookat, 0, 0);
                    if (!frozen)
                    {
                    
                        // The x scale becomes 3 when moving left and -3 when moving right; while
                        // frozen, the facing is left as it was.
                        transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        // The slider's x scale takes the same sign as the body's, so it flips
                        // whenever the body does.
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f * -lookat, 1);
                    }
                  
                }
                else
                { //if the monster must go to the opposite dirction
                    lookat = 1;
                    transform.Translate(nowspeedx * lookat, 0, 0);
                    if (!frozen)
                    {

                        transform.localScale = new Vector3(3 * -lookat, 3, 1);
                        slider.transform.localScale = new Vector3(0.5f * -lookat, 0.5f, 1);
                    }


                }
                // The vertical chase works the same way as the horizontal one, by nowspeedy per
                // frame.
                if (player.transform.position.y < transform.position.y)
                {
                    transform.Translate(0, -nowspeedy, 0);

                }
                else
                {
                    transform.Translate(0, nowspeedy, 0);
                }

                // These timers only accumulate while the enemy is not frozen, so a freeze delays
                // both attacks by its length.
                if (!frozen)
                {
                    attackdelta += Time.deltaTime;
                    // Every 3 seconds it launches projectile 0 from 1 unit above its centre;
                    // Random.Range with ints excludes the maximum, so the upward force is 100..299
                    // and the sideways force is 200..399 toward the player.
                    if (attackdelta > 3f)
                    {
                        GetComponent<AudioSource>().Play();
                        attackdelta = 0;
                        animator.SetTrigger("attack");
                        GameObject magicattack = Instantiate(attackPrefab[0], transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                        magicattack.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(100, 300));
                        magicattack.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(200, 400) * lookat);
                        Destroy(magicattack, 5f);
                    }
                    attackdelta2 += Time.deltaTime;
                    // This second attack fires every 4.5 seconds from the centre, with the same
                    // force ranges; both kinds of projectile self-destruct after 5 seconds.
                    if (attackdelta2 > 4.5f)
                    {
                        GetComponent<AudioSource>().Play();
                        attackdelta2 = 0;
                        animator.SetTrigger("attack");
                        GameObject magicattack2 = Instantiate(attackPrefab[1], transform.position, Quaternion.identity);
                        magicattack2.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(100, 300));
                        magicattack2.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(200, 400) * lookat);
                        Destroy(magicattack2, 5f);
                    }
                }

            }
            catch
            {
            }


            // delta only advances while damagecheck is set; once it passes 0.05 s, both flags
            // reset and the next hit can land.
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

            if (frozen)
            {
                melttime += Time.deltaTime;
                // Until melttime passes freezetime, the speeds and the animator are pinned to zero
                // every frame; with freezetime 2, the enemy thaws about 2 seconds after freezing,
                // and its tint and speeds are then restored.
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
                    nowspeedx = 0f;
                    nowspeedy = 0f;
                    animator.speed = 0f;
                }
            }

            // The hp > 0 guard stops the drain from running again after death within the same
            // frame; for example, poison 5 removes 0.1 hp per frame.
            if (poisoned && hp > 0)
            {
                hp -= poison / 50f;
                slider.value = hp;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    // A poison kill spawns only poisondeath, not the HitF/Killed effects used by
                    // the spell kills.
                    GameObject ps = Instantiate(poisondeath);
                    ps.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);

                }
            }

        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {//for fire
        // A destroyed object lingers until the end of the frame, so this stops further triggers in
        // that frame from scoring the kill again.
        if (hp <= 0) return;
        if (other.tag == "fire")
        {
            if (damageinterval == true)
            {
                // Each fire hit scatters one ember per whole or partial unit of the Embers value
                // (2.5 gives 3, for i = 0, 1, 2), each flung upward 30..299 and sideways
                // -200..199, and each removed after 3 seconds.
                float ex = PlayerSetthings.Embers();
                if (ex > 0)
                {
                    for (float i = 0; i < ex; i++)
                    {
                        GameObject embers = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embers, 3f);
                    }
                }
                    animator.SetTrigger("damaged");
                    hp -= magicdamage;
                    damageinterval = false;
                    damagecheck = true; // this check true every tiem it have to be on ocuurance
                   
                
                // The fire projectile is consumed by the hit.
                Destroy(other.gameObject);



                // Every spell kill follows this pattern: add score, spawn the element's hit effect
                // plus Killed at this position, play the element's sound, then destroy the enemy.
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject HF = Instantiate(HitF);
                    HF.transform.position = transform.position;
                    GameObject deathnow = Instantiate(Killed);
                    deathnow.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject HF = Instantiate(HitF);
                    HF.transform.position = transform.position;
                    SoundManager.Damage();
                }

            }
        }
        else if (other.tag == "embers")
        {
            // combining more effect with fire 
            if (damageinterval == true)
            {
                
                Debug.Log("embershit");
                float ex = PlayerSetthings.Embers();
                    animator.SetTrigger("damaged");
                    // The embers hit deals the Embers value itself as damage, not magicdamage.
                    hp -= ex;
                    damageinterval = false;
                    damagecheck = true; // this check true every tiem it have to be on ocuurance


                Destroy(other.gameObject);



                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject HF = Instantiate(HitF);
                    HF.transform.position = transform.position;
                    GameObject deathnow = Instantiate(Killed);
                    deathnow.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject HF = Instantiate(HitF);
                    HF.transform.position = transform.position;
                    SoundManager.Damage();
                }

            }
        }

        else if (other.tag == "fireexplosion")
        {
                if (damageinterval == true)
                {
                    // The explosion deals the Explode value; the explosion object is destroyed
                    // after the death check rather than before it.
                    float ex = PlayerSetthings.Explode();
                    animator.SetTrigger("damaged");
                    hp -= ex;
                    // This branch clears damageinterval like the others, so only one of several
                    // explosions touching in the same frame deals damage.
                    damageinterval = false;
                    damagecheck = true; // this check true every tiem it have to be on ocuurance


                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject HF = Instantiate(HitF);
                        HF.transform.position = transform.position;
                        GameObject deathnow = Instantiate(Killed);
                        deathnow.transform.position = transform.position;
                        SoundManager.Fire();
                        Destroy(gameObject);
                    }
                    else
                    {
                        GameObject HF = Instantiate(HitF);
                        HF.transform.position = transform.position;
                       
                        SoundManager.Damage();

                    }
                    Destroy(other.gameObject);
                }

        }


        //for ice
        else if (other.tag == "ice")
        {
            if (damageinterval == true)
            {
                poison = PlayerSetthings.Poison();
                // Poison is attached only once; the effect is parented so it follows the enemy and
                // is destroyed along with it.
                if (poison > 0 && !poisoned)
                {
                    GameObject ps = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                    ps.transform.parent = transform;
                    poisoned = true;
                }
                float lucky = PlayerSetthings.Luck();
                float icebreak = PlayerSetthings.Icebreak(); // if frozen
                float ifield = PlayerSetthings.Icefield(); // freeze chance
                // Any positive Icefield value spawns a field here and also sets the freeze length,
                // so Icefield 3 means a 3 second freeze.
                if (ifield > 0)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = ifield;
                }

                // Shatter check: dice is 0..9, so icebreak 2 plus luck 1 kills about 3 times in
                // 10; hp is set to 0, and the magicdamage below then takes it negative, so the
                // death branch runs.
                if (frozen == true && icebreak > 0)
                {
                    int dice = Random.Range(0, 10);
                    if (icebreak + lucky > dice)
                    {
                        hp = 0;
                    }
                }
                // The int roll 0..9 is compared with icebreak + icefield + luck, so a sum of 3
                // freezes 30% of the time; refreezing an already frozen enemy does not restart
                // melttime.
                float chance = Random.Range(0, 10);
                if (chance < icebreak + ifield + lucky)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                    SoundManager.Freeze();
                }

                animator.SetTrigger("damaged");
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true; // this check true every tiem it have to be on ocuurance
                Destroy(other.gameObject);



                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject HF = Instantiate(HitI);
                    HF.transform.position = transform.position;
                    GameObject deathnow = Instantiate(Killed);
                    deathnow.transform.position = transform.position;
                    SoundManager.Ice();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject HF = Instantiate(HitI);
                    HF.transform.position = transform.position;
                    
                    SoundManager.Damage();

                }

            }
        }
    //  for icfield
      else if (other.tag == "icefield")
        {
            // The field deals no damage, ignores damageinterval and is not destroyed, so it can
            // roll the freeze chance once for each enemy it enters.
            float ipercent = PlayerSetthings.Icefield();
            float pluck = Random.Range(0, 10);
            float lucky = PlayerSetthings.Luck();
            if (pluck < ipercent + lucky)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                SoundManager.Freeze();
            }
        }

    
        else if (other.tag == "thunder")
        {
            // Thunder applies magicdamage whether or not damageinterval is set, and any positive
            // Chaining value starts a chain from this enemy's position.
            float chain = PlayerSetthings.Chaining();
            if (chain > 0)
            {
                PlayerSetthings.MakeChain(transform.position);
            }
            animator.SetTrigger("damaged");
            hp -= magicdamage;
            damageinterval = false;
            damagecheck = true; // this check true every tiem it have to be on ocuurance


            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);
                GameObject HF = Instantiate(HitT);
                HF.transform.position = transform.position;
                GameObject deathnow = Instantiate(Killed);
                deathnow.transform.position = transform.position;
                SoundManager.Thunder();
                Destroy(gameObject);
            }
            else
            {
                GameObject HF = Instantiate(HitT);
                HF.transform.position = transform.position;
             
                    SoundManager.Damage();
              

            }

        
        }


        else if (other.tag == "chaining")
        {
            // A chain link deals the Chaining value as damage and only spreads further when that
            // value is above 7, which limits how far chains propagate.
            float chain = PlayerSetthings.Chaining();

           
            if (chain > 7)
            {
                PlayerSetthings.MakeChain(transform.position);

            }
            animator.SetTrigger("damaged");

            hp -= chain;
            damageinterval = false;
            damagecheck = true; // this check true every tiem it have to be on ocuurance


            if (hp <= 0)
            {
                ScoreManager.KillScore(exp);
                GameObject HF = Instantiate(HitT);
                HF.transform.position = transform.position;
                GameObject deathnow = Instantiate(Killed);
                deathnow.transform.position = transform.position;
                SoundManager.Thunder();
                Destroy(gameObject);
            }
            else
            {
                GameObject HF = Instantiate(HitT);
                HF.transform.position = transform.position;
           
                    SoundManager.Damage();

                

            }
            
        }
        else if (other.tag == "chaining2")
        {
            // Unlike "chaining", this tag respects the lockout and never spawns a further chain.
            if (damageinterval == true)
            {
                float chain = PlayerSetthings.Chaining();


               
               
                animator.SetTrigger("damaged");

                hp -= chain;
                damageinterval = false;
                damagecheck = true; // this check true every tiem it have to be on ocuurance


                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject HF = Instantiate(HitT);
                    HF.transform.position = transform.position;
                    GameObject deathnow = Instantiate(Killed);
                    deathnow.transform.position = transform.position;
                    SoundManager.Thunder();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject HF = Instantiate(HitT);
                    HF.transform.position = transform.position;
                  
                    SoundManager.Damage();



                }
          

            }

        }

        else if (other.tag == "sparking")
        {
            float sparking = PlayerSetthings.Sparking();
            animator.SetTrigger("damaged");
            // The damage is a percentage of the current hp: sparking 5 removes 10%, so hp 40
            // becomes 36; the loss is proportional, so it shrinks as hp falls.
            hp -= hp * sparking * 2 / 100f;

            GameObject HF = Instantiate(HitT);
            HF.transform.position = transform.position;
            SoundManager.Spark();




        }
        // Runs after whichever branch matched, including when no tag matched, keeping the bar
        // equal to hp.
        slider.value = hp;
    }



    /// <summary>
    /// Runs on every physics step while the player overlaps the enemy, so the damage below is
    /// applied repeatedly rather than once per contact.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player") // attack
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The int roll 0..99 makes scapegoat + luck a percent chance; on success,
                // GameManager handles the scapegoat at this position and the player takes no
                // damage from this contact.
                float dice = Random.Range(0, 100);
                float lucky = PlayerSetthings.Luck();
                if (dice < scapegoat + lucky)
                {
                    GameObject gamemanager = GameObject.Find("GameManager");
                    gamemanager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return; // 나 죽으면 다른애들한테 대미지 안줌

                }
            }

            if (!frozen) // IN CASE THE OPPONENT IS FROZEN I DON'T WANT TO DAMAGE
            {


                // The player is looked up again here, and direction records which side the player
                // is on; it is passed to DecreaseHp along with the damage.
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
            float luck = PlayerSetthings.Luck();
            float damage = attackdamage;
            // Luck 3 gives a 30% chance (3 > 0, 1 or 2) to cut the hit to 80%, for example from
            // 1.5 to 1.2.
            if(luck > Random.Range(0, 10))
            {
                damage = damage * 0.8f;
            }
                manager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }

        }
    }
}

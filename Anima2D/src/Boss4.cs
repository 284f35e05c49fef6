/*
 * Runs a boss enemy. A timer in Update steps through numbered actions: a laser from a fixed spot,
 * a thrown attack followed by vanishing and reappearing elsewhere, and a close attack. The boss
 * also turns to face the player every frame. Each trigger hit from the player's tagged projectiles
 * removes one hp, spawns effects and may freeze, poison or chain, and a short cooldown lets only
 * one hit land at a time. Contact with the player deals attackdamage through GameManager. When hp
 * reaches zero by either path, the score is added, death effects spawn, Cleard ends the stage and
 * the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss4 : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    Slider slider;
    public float hp;
    bool damagecheck;
    float delta;
    /// <summary>
    /// Open hit gate. Each damaging trigger closes it and sets damagecheck. Update reopens it once
    /// more than 0.05 seconds have passed, counting only frames where the boss is not frozen, so a
    /// hit taken while frozen keeps the gate closed until the thaw.
    /// </summary>
    bool damageinterval = true;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject bakuhatuPrefab;
    public GameObject bakuhatuPrefab2;
    public GameObject bakuhatuPrefab3;
    public float moveforce = 1f;
    float nowspeed;
    /// <summary>
    /// While true, Update skips facing, the action timer and the hit cooldown, and counts melttime
    /// toward freezetime instead.
    /// </summary>
    bool frozen = false;
    public float freezetime = 2f;
    public float melttime = 0f;
    public Animator animator;
    GameObject player;
    float magicdamage;
    public float attackdamage = 0;
    int direction;
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    float poison;
    bool poisoned;
    public GameObject poisondeath;
    public GameObject attackprefab;
    public GameObject attackprefab2;
    public GameObject attackprefab3;
    /// <summary>
    /// Static, so every instance shares it and it holds the facing written by the most recently
    /// updated Boss4; -1 means the player is to the left.
    /// </summary>
    static int lookat;
    float danger;
    float dangeraction;
    bool alert;
    /// <summary>
    /// Seconds since the last action step. A step fires once it passes 5; steps that set it to 3
    /// come round again after 2 seconds.
    /// </summary>
    float span;
    /// <summary>
    /// Current step of the attack cycle: 0, 1 and 2 are attacks, -1 picks a landing point, -2 moves
    /// there, and -3 waits for the next random pick.
    /// </summary>
    int action;
    public GameObject bornprefab;
    Vector3 bornposition;
    public Button[] controlbutton;
    public GameObject chargeprefab;
    /// <summary>
    /// True from the start of a laser charge until Laser fires or three dodges cancel it.
    /// </summary>
    bool laser;
    /// <summary>
    /// Counts fire, ice and thunder triggers taken while the laser charges; the third one resets it
    /// to 0 and cancels the charge.
    /// </summary>
    int avoidcount;
    GameObject gm;
    // Start is called before the first frame update
    void Start()
    {
        nowspeed = moveforce;
        // Every child named "Slider" is checked, so if several match, the last one in hierarchy
        // order becomes the health bar.
        foreach (Transform child in canvas.transform)
        {
            if (child.name =="Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        // The bar's maximum is the hp at start, so later hp values show as a fraction of the
        // starting health.
        slider.maxValue = hp;
        slider.value = hp; player = GameObject.FindGameObjectWithTag("Player");
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;
        span = 0;
        action = 0;
        laser = false;
        avoidcount = 0;
        gm = GameObject.Find("GameManager");
    }
    /// <summary>
    /// Runs three seconds after the laser charge begins. If a dodge already cleared laser, no shot
    /// is fired, but action is still set to -2 so the boss goes on to the reappear step.
    /// </summary>
    void Laser() {
        if (laser)
        {
            // The shot appears one unit below the boss and is destroyed after 2 seconds.
            GameObject attack = Instantiate(attackprefab, transform.position + new Vector3(0, -1, 0), Quaternion.identity);
            Destroy(attack, 2);
            laser = false;
            action = -2;

        }
        action = -2;

    }
    // Update is called once per frame
    void Update()
    {
        // Covers hp lost through Hplose, which never checks for death itself. A killing trigger
        // hit has already run its own death and closed damageinterval, so it is not run again.
        // Destroy takes effect at the end of the frame, so the rest of Update still runs this frame.
        if (hp <= 0 && damageinterval)
        {
            ScoreManager.KillScore(exp);
            GameObject Poisondeath;
            Poisondeath = Instantiate(poisondeath);
            Poisondeath.transform.position = transform.position;
            SoundManager.Damage();
            Cleard();
            Destroy(this.gameObject);

        }
        // With the time scale at zero nothing below runs, so a paused game holds the action timer,
        // the hit cooldown and the thaw.
        if (Time.timeScale != 0)
        {
            if (frozen == false)
            {
                // The x scale is 5 * -lookat, so the boss gets +5 when the player is to its left
                // and -5 otherwise. The slider's x scale flips sign in step with it.
                if (player.transform.position.x < transform.position.x)
                {
                    lookat = -1;
                    if (frozen == false)
                    {
                        transform.localScale = new Vector3((5) * (-lookat), 5, 1);
                        slider.transform.localScale = new Vector3(2, 2, 1);
                    }

                }
                else
                {
                    lookat = 1;
                    transform.localScale = new Vector3((5) * (-lookat), 5, 1);
                    slider.transform.localScale = new Vector3(-2, 2, 1);
                }

                span += Time.deltaTime;
                // Only the -1 and -2 steps return early, and that return also skips the hit
                // cooldown and thaw code below for that frame.
                if (span>5) {
                    span = 0;
                    // action -1: a marker is spawned at a random floor point and that point is kept
                    // in bornposition. Random.Range with ints returns -5 to 4, so x never reaches
                    // 5.
                    if (action == -1)
                    {
                        bornposition = new Vector3(Random.Range(-5, 5), -3.3f, 0);
                        GameObject bor;
                        bor = Instantiate(bornprefab, bornposition, Quaternion.identity);
                        Destroy(bor, 2f);
                        action = -2;
                        span = 3;
                        return;
                    }
                    // action -2: the boss moves to the last chosen bornposition. Before any -1 step
                    // has run, bornposition is still its default (0,0,0).
                    if (action == -2)
                    {
                        transform.position = bornposition;
                        action = -3;
                        span = 3;
                        return;
                    }
                    // Int Random.Range excludes the upper bound, so this picks 0, 1 or 2. action -3
                    // is only a resting state and falls through to a new pick the next time span
                    // passes 5.
                    action = Random.Range(0, 3);
                    

                }
                // action stays 0 while the laser charges, so this branch is entered every frame.
                // The laser flag makes sure the charge and the Invoke start only once per attack.
                if (action == 0)
                {
                    if (laser == false)
                    {
                        animator.SetTrigger("laser");
                        // Moving to (0,3,0) fires every laser from the same spot. The charge
                        // effect lasts exactly as long as the 3-second Invoke delay.
                        transform.position = new Vector3(0, 3, 0);
                        GameObject charge;
                        charge=Instantiate(chargeprefab, transform.position, Quaternion.identity);
                        Destroy(charge, 3);
                        Invoke("Laser", 3);
                        laser = true;



                    }
                }       
                else if (action == 1)
                {
                    // Action 1 runs in the same frame it is picked. It leaves a marker at the
                    // current spot, then spawns a projectile two units ahead on the facing side
                    // and pushes it along transform.right by 1000 to 1199 times lookat.
                    GameObject bor;
                    bor = Instantiate(bornprefab, transform.position, Quaternion.identity);
                    Destroy(bor, 1f);
                    GameObject attack;
                    attack = Instantiate(attackprefab2, transform.position + new Vector3(-lookat * 2, -1, 0), Quaternion.identity);
                    // An x scale of -4 * lookat mirrors the projectile to the side the boss faces.
                    attack.transform.localScale = new Vector3((-4) * lookat, 4, 0);
                    Destroy(attack, 5f);
                    attack.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(1000, 1200) * lookat);
                    // Subtracting (0,-100,0) lifts the boss 100 units up, out of play, until the
                    // -2 step moves it to bornposition. Traced from here: 5 seconds later the -1
                    // step places the marker, 2 seconds after that the boss lands, and 2 seconds
                    // later a new action is picked.
                    transform.position = transform.position - new Vector3(0, -100, 0);
                    action = -1;


                }
                else if(action == 2)
                {
                    // Action 2 happens at once: the attack trigger fires and attackprefab3 spawns
                    // at the boss. Then -3 waits for the next pick, 5 seconds after this one.
                    animator.SetTrigger("attack");
                    GameObject attack;
                    attack = Instantiate(attackprefab3, transform.position, Quaternion.identity);
                    Destroy(attack, 4f);
                    action = -3;
                    

                }

                if (damagecheck)
                {
                    delta += Time.deltaTime;
                    if (delta > 0.05)
                    {
                        delta = 0;
                        damagecheck = false;
                        damageinterval = true;
                        
                    }
                }
            }
            if (frozen == true)
            {
                // Each frozen frame adds its delta time. With freezetime 2, the thaw comes on the
                // first frame melttime passes 2 seconds, and melttime restarts at 0 for the next
                // freeze.
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    nowspeed = moveforce;
                    animator.speed = 1;
                }
                else {
                    // Until the thaw, animation plays at a tenth of normal speed.
                    nowspeed = 0.1f;
                    animator.speed = 0.1f;
                }
            }
        }
    }
    /// <summary>
    /// Dispatches on the other collider's tag; only the first matching branch runs. Each damaging
    /// tag costs exactly one hp whatever the player's power values are, and only while
    /// damageinterval is open. The health bar is synced at the end for every trigger, including
    /// ones that change nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
      
        if (other.tag == "fire")
        {
            // Fire, ice and thunder count as dodges here even when the hit gate is closed. On the
            // third one the charge is cancelled and -2 is queued; the pending Laser call then
            // finds laser false and fires nothing.
            if (laser) {
                avoidcount++;
                if (avoidcount > 2) {
                    avoidcount = 0;
                    laser = false;
                    action = -2;
                }     
            
            }

            if (damageinterval == true)
            {
                float emberspow = PlayerSetthings.Embers();
                if (emberspow > 0)
                {
                    // The loop counts up from 0 while below emberspow, so a fractional power
                    // rounds up: 2.5 yields three embers (0, 1, 2). Each is pushed up by 30 to 999
                    // and sideways by -200 to 199, and lasts 3 seconds.
                    for (float index = 0.0f; index < emberspow; index++)
                    {
                        GameObject embers = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 1000));
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embers, 3f);
                    }

                }

                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                // The fire projectile is removed before the death check, while the fireexplosion
                // branch removes its source after it.
                Destroy(other.gameObject);
                // A lethal hit adds the score, shows a hit effect, spawns three explosions around
                // the boss for 5 seconds, plays a sound, ends the stage and destroys the boss.
                // damageinterval is already false, so the death path in Update does not repeat any
                // of this.
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                }

            }
        }
        else if (other.tag == "embers")
        {
            if (damageinterval == true)
            {
                Debug.Log("embershit");
                float emberspow = PlayerSetthings.Embers();

                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    // The non-fire branches play this damage animation trigger on a surviving hit;
                    // the fire branch sets none.
                    animator.SetTrigger("b1damagetrigger");
                }

            }
        }
        else if (other.tag == "fireexplosion")
        {
            if (damageinterval == true)
            {
                float explodepow = PlayerSetthings.Explode();

                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }

                Destroy(other.gameObject);
            }
        }


        else if (other.tag == "ice")
        {
            if (laser)
            {
                avoidcount++;
                if (avoidcount > 2)
                {
                    avoidcount = 0;
                    laser = false;
                    action = -2;
                }

            }
            if (damageinterval == true)
            {
                poison = PlayerSetthings.Poison();
                if (poison > 0)
                {
                    // The poison effect is parented to the boss, so it follows it. poisoned keeps
                    // later ice hits from spawning a second effect.
                    if (poisoned == false)
                    {
                        GameObject effect = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                        effect.transform.parent = transform;
                    }
                    poisoned = true;

                }
                float luckpow = PlayerSetthings.Luck();
                float icebreakPow = PlayerSetthings.Icebreak();
                float icefieldPow = PlayerSetthings.Icefield();
                if (icefieldPow > 0)
                {
                    // Each ice hit with Icefield power spawns a new field at the boss and sets
                    // freezetime to that power in seconds, so the next thaw waits that long.
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefieldPow;
                }

                // Int Random.Range gives 20 to 99, and the boss freezes when the roll is below
                // icebreak + icefield + luck. With a sum of 50, rolls 20 to 49 succeed: 30 of 80
                // values, or 37.5 percent. A sum of 20 or less never freezes the boss, and one
                // above 99 always does.
                float sekai = Random.Range(20, 100);

                if (sekai < icebreakPow + icefieldPow + luckpow)
                {
                    // Freezing a boss that is already frozen leaves melttime as it is, so it does
                    // not extend the current freeze.
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();
                }
                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Ice();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    // Unlike the other hit effects, the non-lethal ice effect keeps its prefab
                    // scale.
                    GameObject hit = Instantiate(HitI);
                    hit.transform.position = transform.position;
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }           
            }
        }
        else if (other.tag == "icefield")
        {
            // Icefield contact never costs hp and ignores the hit gate. On each entry it only
            // rolls a freeze, 20 to 99 against icefield + luck.
            float icefieldPow = PlayerSetthings.Icefield();
            float sekai = Random.Range(20, 100);
            float luckpow = PlayerSetthings.Luck();

            if (sekai < icefieldPow + luckpow)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                SoundManager.Freeze();
            }
        }


        else if (other.tag == "thunder")
        {
            if (laser)
            {
                avoidcount++;
                if (avoidcount > 2)
                {
                    avoidcount = 0;
                    laser = false;
                    action = -2;
                }

            }
            if (damageinterval == true)
            {
                
                float chainpow = PlayerSetthings.Chaining();

                // A thunder hit starts a chain at any positive chaining power. The chaining tag
                // below needs power above 100, and chaining2 never starts one.
                if (chainpow > 0.0f)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);

                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        else if (other.tag == "chaining")
        {
            if (damageinterval == true)
            {
                float chainpow = PlayerSetthings.Chaining();
                if (chainpow > 100)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= 1;

                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }

        else if (other.tag == "chaining2")
        {
            if (damageinterval == true)
            {
                float chainpow = PlayerSetthings.Chaining();
                hp -= 1;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    float posx = transform.position.x;
                    float posy = transform.position.y;
                    GameObject BAKUHATU = Instantiate(bakuhatuPrefab);
                    BAKUHATU.transform.position = new Vector3(posx + 0.5f, posy - 0.5f, 0);
                    GameObject BAKUHATU2 = Instantiate(bakuhatuPrefab2);
                    BAKUHATU2.transform.position = new Vector3(posx - 1f, posy + 1f, 0);
                    GameObject BAKUHATU3 = Instantiate(bakuhatuPrefab3);
                    BAKUHATU3.transform.position = new Vector3(posx + 1f, posy + 1f, 0);
                    Destroy(BAKUHATU, 5f);
                    Destroy(BAKUHATU2, 5f);
                    Destroy(BAKUHATU3, 5f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject hit = Instantiate(HitT);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        // Runs for every trigger, so the bar also picks up any hp lost through Hplose since the
        // last entry.
        slider.value = hp;

    }
    /// <summary>
    /// Lowers hp with no death check or slider update; Update handles the death once no hit is
    /// cooling down, and the bar only catches up on the next trigger entry.
    /// </summary>
    public void Hplose(float damage)
    {
        hp -= damage;
    }

    /// <summary>
    /// Physics calls this on every step while the player's collider stays inside, so contact damage
    /// repeats for as long as they overlap, not once per touch.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapepow = PlayerSetthings.Scapegoat();
            if (scapepow > 0)
            {
                // The int overload gives 0 to 99. With scapegoat 10 and luck 5, rolls 0 to 14
                // succeed, a 15 percent chance, and that step deals no damage.
                float sekai = Random.Range(0, 100);
                float luckiness = PlayerSetthings.Luck();
                if (sekai < scapepow + luckiness)
                {
                    GameObject GM;
                    GM = GameObject.Find("GameManager");
                    GM.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }
                // A frozen boss deals no contact damage, though the scapegoat roll above still
                // runs.
                if (frozen == false)
                {
                    if (player.transform.position.x < transform.position.x)
                    {
                        // direction is -1 when the player is left of the boss and 1 otherwise,
                        // including when the x positions are equal.
                        direction = -1;
                    }
                    else
                    {
                        direction = 1;
                    }
                    // This local gm hides the field of the same name and looks up GameManager
                    // again on each call.
                    GameObject gm;
                    gm = GameObject.Find("GameManager");

                    float luck = PlayerSetthings.Luck();
                    float damage = attackdamage;
                    // Int Random.Range(0, 10) gives 0 to 9, so luck 3 succeeds on 0, 1 and 2: a 30
                    // percent chance of taking 80 percent damage. Luck of 10 or more always
                    // succeeds.
                    if (luck > Random.Range(0, 10))
                    {
                        damage *= 0.8f;
                    }
                    gm.GetComponent<GameManager>().DecreaseHp(damage, direction);
                }
        }


    }
    /// <summary>
    /// Returns the shared static facing: -1 or 1 as last written by Update, or 0 before any Boss4
    /// has updated.
    /// </summary>
    public static int B1lookat()
    {
        return lookat;
    }
    /// <summary>
    /// Ends the stage only if GameManager reports IsDead as false. The player is re-tagged so
    /// nothing treats it as the player any more, and exactly five control buttons are moved off
    /// screen, so controlbutton needs at least five entries.
    /// </summary>
    void Cleard()
    {
        bool dead = gm.GetComponent<GameManager>().IsDead();
        if (!dead)
        {
            BGMController.Boss1killed();
            player.tag = "none";
            for (int i = 0; i < 5; i++)
            {
                controlbutton[i].transform.position = new Vector3(-100, -100, 0);
            }
            gm.GetComponent<GameManager>().KillBoss(5f,"Start5");
        }
    }
}

/*
 * Runs a boss that drifts right each frame, rerolls an attack or movement pattern every four
 * seconds, and takes damage from player spells that enter its trigger. Update drives the pattern
 * through the action code and the Invoke-chained Fire, then clamps position, turns toward the
 * player, reopens the hit gate, thaws freezes and ticks poison. OnTriggerEnter2D sorts hits by tag
 * and writes hp to the slider. When a handled hit or the poison tick brings hp to zero, the boss
 * plays its death effects, awards exp, calls Cleard and is destroyed. OnTriggerStay2D passes
 * contact damage to GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Boss5 : MonoBehaviour
{
    /// <summary>
    /// Hit gate: a gated hit closes it, and Update reopens it through damagecheck and delta, so at
    /// most one gated hit lands per short window.
    /// </summary>
    bool damageinterval = true;
    public float moveforce = 1;
    /// <summary>
    /// Freeze length in seconds; an ice hit with an icefield level above zero overwrites it with
    /// that level.
    /// </summary>
    public float freezetime = 2.0f;
    /// <summary>
    /// Seconds since the last pattern roll; Update rolls a new action once this passes 4.
    /// </summary>
    float delta2 = 0;
    /// <summary>
    /// Pattern code read by Update: 0 schedules Fire, 1 charges and spawns attack2, 2 moves toward
    /// maincamera, 3 moves toward the player, 4 circles, and any other value is turned into 1. It
    /// starts at 4, so the first four seconds are spent circling.
    /// </summary>
    int action=4;
    Vector3 pos;
    public GameObject attack1;
    public GameObject attack2;
    public GameObject effect1;
    /// <summary>
    /// Seconds spent in action 1 since the last roll; only a roll resets it, so time spent waiting
    /// inside a Fire chain counts toward the 2 s charge.
    /// </summary>
    float effectdelta;
    /// <summary>
    /// Fire calls made in the current chain; the sixth call resets it and ends the chain.
    /// </summary>
    int firetime = 0;
    /// <summary>
    /// Last computed unit directions toward the camera and the player, kept when recomputing them
    /// throws.
    /// </summary>
    Vector3 dis, dis2;
    public GameObject maincamera;
    public int exp;
    public Canvas canvas;
    Slider slider;
    /// <summary>
    /// Current health, also used as the slider's maximum at Start.
    /// </summary>
    public float hp;
    private bool damagecheck;
    float delta=0;
    public GameObject HitF, HitI, HitT;
    public GameObject bakuhatuPrefab, bakuhatuPrefab2, bakuhatuPrefab3;
    private float nowspeed;
    private bool frozen;
    /// <summary>
    /// Seconds frozen so far, compared with freezetime and reset to 0 on thaw.
    /// </summary>
    public float melttime;
    public Animator animator;
    GameObject player;
    /// <summary>
    /// Read once in Start; fire, ice and thunder hits subtract this cached value.
    /// </summary>
    float magicdamage;
    public float attackdamage;
    int direction;
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Poison strength from the last gated ice hit; once poisoned is set it stays true.
    /// </summary>
    float poison;
    bool poisoned;
    public GameObject poisondeath;
    /// <summary>
    /// Facing shared by every Boss5 and read through B1lookat: -1 when the player is to the left, 1
    /// otherwise, written by whichever unfrozen instance updated last.
    /// </summary>
    static int lookat;
    float danger;
    float dangeraction;
    bool alert;
    private float span;
    int num;
    public Button[] controlbutton;

    // Start is called before the first frame update
    void Start()
    {
        delta2 = 0;
        action = 4;
        firetime = 0;
        nowspeed = moveforce;
        // Only direct children of canvas are searched; without one named Slider, slider stays null
        // and the next line throws.
        foreach (Transform child in canvas.transform)
        {
            if (child.name == "Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        // The bar's range is fixed to the starting hp, so later values show as a fraction of it.
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;
        span = 0.0f;
        num = 0;


    }
    /// <summary>
    /// Spawns two attack1 projectiles one unit left and right of the boss and one unit below it,
    /// each destroyed after 5 s. It then sets action to 0 so the next Update schedules another call
    /// 0.5 s later. The sixth call finds firetime at 6, resets it and sets action to -1, ending the
    /// chain: 6 volleys, 12 projectiles, roughly half a second apart.
    /// </summary>
    void Fire()
    {
        GameObject o = Instantiate(attack1, transform.position + new Vector3(1f, -1, 0), Quaternion.identity);
        Destroy(o, 5);
        GameObject o2 = Instantiate(attack1, transform.position + new Vector3(-1f, -1, 0), Quaternion.identity);
        Destroy(o2, 5);
        action = 0;
        firetime++;
        if (firetime > 5)
        {
            firetime = 0;
            action = -1;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A zero timeScale skips all behaviour, including poison ticks and thawing.
        if (Time.timeScale != 0)
        {
            // Constant drift of 0.01 units per frame, the same step Boss5Camera moves while its
            // clear flag is 0.
            transform.position += new Vector3(0.01f, 0, 0);
            delta2 += Time.deltaTime;
            // Random.Range(0, 10) gives 0 to 9; only a roll of exactly 1 spawns the effect1 child,
            // which lives 2 s, as long as the charge before attack2 appears.
            if (delta2 > 4)
            {
                delta2 = 0;
                action = Random.Range(0, 10);
                effectdelta = 0;
                if (action == 1)
                {
                    GameObject o2 = Instantiate(effect1, transform.position, Quaternion.identity);
                    o2.transform.parent = transform;
                    Destroy(o2, 2);
                }
            }
            if (action == 0)
            {
                // Fire is scheduled rather than called, and action becomes -1, which the last
                // branch turns into 1 on the next frame, so action 1 runs while the chain waits. A
                // new roll does not cancel the pending Invoke, and that Fire call forces action
                // back to 0.
                Invoke("Fire", 0.5f);
                action = -1;
            }
            else if (action == 1)
            {
                effectdelta += Time.deltaTime;
                // Past 2 s this spawns a fresh attack2 every frame, each lasting 0.3 s, until a
                // roll changes action; at 60 frames a second about 18 exist at once.
                if (effectdelta > 2)
                {
                    GameObject o2 = Instantiate(attack2, transform.position, Quaternion.identity);
                    Destroy(o2, 0.3f);
                }
            }
            else if (action == 2)
            {
                // Play starts the clip again only once it has finished.
                if (!this.GetComponent<AudioSource>().isPlaying)
                    this.GetComponent<AudioSource>().Play();
                try
                {
                    // If the lookup throws, the catch keeps the previous dis2, so the boss keeps
                    // moving the last way. Before any success dis2 is zero and the boss holds
                    // still.
                    dis2 = (maincamera.transform.position - transform.position).normalized;
                }
                catch
                {

                }
                // A unit vector divided by 100 moves the boss 0.01 units per frame toward the
                // camera.
                transform.position += dis2 / 100;

            }
            else if (action == 3)
            {
                if (!this.GetComponent<AudioSource>().isPlaying)
                    this.GetComponent<AudioSource>().Play();
                try
                {
                    dis = (player.transform.position - transform.position).normalized;
                }
                catch
                {

                }
                // Same step as action 2 but toward the player, again reusing dis when the lookup
                // throws.
                transform.position += dis / 100;

            }
            else if (action == 4)
            {
                // Adds a 0.05-unit offset that turns once every 4π seconds, about 12.6 s. Summed
                // at 60 fps this traces a loop of radius about 6 units on top of the rightward
                // drift.
                float speed = 0.5f;
                pos = transform.position;
                pos.x += Mathf.Sin(Time.time * speed) * 0.05f;
                pos.y += Mathf.Cos(Time.time * speed) * 0.05f;
                transform.position = pos;
            }
            else
            {
                // Catches -1 and rolls of 5 to 9, so most rolls end up running action 1, though
                // only a direct 1 shows effect1.
                action = 1;
            }
            // Soft bounds: each frame above y 8, below y -4, or more than 12 units in x from the
            // player nudges the boss back 0.1 units, more than any pattern's per-frame step.
            if (transform.position.y > 8)
            {
                transform.position += new Vector3(0, -0.1f, 0);
            }
            if (transform.position.y < -4)
            {
                transform.position += new Vector3(0,0.1f, 0);
            }
            if (transform.position.x < player.transform.position.x - 12)
            {
                transform.position += new Vector3(0.1f, 0, 0);
            }
            if (transform.position.x > player.transform.position.x + 12)
            {
                transform.position += new Vector3(-0.1f, 0, 0);
            }
            // Facing is locked while frozen. localScale x is 6 when the player is left and -6
            // otherwise, and the slider's x scale takes the opposite sign, 2 and -2.
            if (!frozen)
            {
                if (player.transform.position.x < transform.position.x)
                {
                    lookat = -1;
                    if (!frozen)
                    {
                        transform.localScale = new Vector3(6 * -lookat, 6, (1));
                        slider.transform.localScale = new Vector3(2, 2, (1));
                    }
                }
                else
                {
                    lookat = 1;

                    transform.localScale = new Vector3(6 * -lookat, 6, (1));
                    slider.transform.localScale = new Vector3(-2, 2, (1));
                }
            }
            // Reopens the hit gate once more than 0.05 s have passed since the hit that closed it.
            if (damagecheck)
            {
                delta += Time.deltaTime;
                if (delta > 0.05f)
                {
                    delta = 0;
                    damagecheck = false;
                    damageinterval = true;
                }
            }
            // After freezetime seconds the tint returns to white and animation to full speed;
            // until then the animator runs at a tenth of its speed.
            if (frozen)
            {
                melttime += Time.deltaTime;
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    nowspeed = moveforce;
                    animator.speed = 1.0f;
                }
                else
                {
                    nowspeed = 0.1f;
                    animator.speed = 0.1f;
                }
            }
            if (poisoned)
            {
                // Drain per unpaused frame: poison 50 takes 0.005 hp a frame, 0.3 hp a second at
                // 60 fps.
                hp -= poison / 10000;
                slider.value = hp;
                // A hit that killed has closed damageinterval and run the death already.
                if (hp <= 0 && damageinterval)
                {
                    // Kill sequence used by every kill path: award exp, spawn the hit effect at
                    // triple scale and three explosion prefabs around the boss, each removed after
                    // 5 s, play a sound, run Cleard, then destroy the boss.
                    ScoreManager.KillScore(exp);
                    GameObject o = Instantiate(poisondeath);
                    o.transform.position = this.transform.position;
                    GameObject o2 = Instantiate(HitI);
                    o2.transform.position = this.transform.position;
                    o2.transform.localScale = new Vector3(3, 3, (1));
                    float x = transform.position.x;
                    float y = transform.position.y;

                    GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                    bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                    GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                    bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                    GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                    bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                    Destroy(bakuhatu2, 5f);
                    Destroy(bakuhatu3, 5f);
                    Destroy(bakuhatu4, 5f);
                    SoundManager.Ice();
                    Cleard();
                    Destroy(this.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Runs once per collider entering the trigger and branches on its tag. Every branch except
    /// icefield and sparking needs the damageinterval gate open and closes it. Fire, embers,
    /// fireexplosion and ice destroy the spell object; the others leave it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
            if (other.tag == "fire")
            {
                if (damageinterval)
                {
                    float embers = PlayerSetthings.Embers();
                    if (embers > 0)
                    {
                        // The loop runs once per started unit, so embers 2.5 gives 3 particles.
                        // Integer Random.Range excludes its upper bound, so each particle gets an
                        // upward push of 30 to 999 and a sideways push of -200 to 199.
                        for (float i = 0; i < embers; i++)
                        {
                            GameObject o = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                            o.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 1000));
                            o.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                            Destroy(o, 3);
                        }
                    }
                    hp -= magicdamage;
                    damageinterval = false;
                    damagecheck = true;
                    Destroy(other.gameObject);
                    // A kill uses the fire hit effect and sound; otherwise the same effect plays
                    // with the damage sound and the damage trigger.
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Fire();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "embers")
            {
                if (damageinterval)
                {
                    Debug.Log("embershit");
                    float embers = PlayerSetthings.Embers();
                    // The embers level sets both the particle count on a fire hit and the damage
                    // each particle deals here.
                    hp -= embers;
                    damageinterval = false;
                    damagecheck = true;
                    Destroy(other.gameObject);
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Fire();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "fireexplosion")
            {
                if (damageinterval)
                {
                    // Damage comes from Explode(); here the explosion object is destroyed only
                    // after the kill check, not before it.
                    float fireexplosion = PlayerSetthings.Explode();
                    hp -= fireexplosion;
                    damageinterval = false;
                    damagecheck = true;
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Fire();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitF);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                    Destroy(other.gameObject);
                }
            }
            else if (other.tag == "ice")
            {
                if (damageinterval)
                {
                    // Poison strength is refreshed on every gated ice hit, but the poison prefab
                    // is parented to the boss only on the first, so repeated hits add no more
                    // effects.
                    poison = PlayerSetthings.Poison();
                    if (poison > 0)
                    {
                        if (!poisoned)
                        {
                            GameObject o = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                            o.transform.parent = this.transform;
                        }
                        poisoned = true;
                    }
                    float luck = PlayerSetthings.Luck();
                    float icebreak = PlayerSetthings.Icebreak();
                    float icefield = PlayerSetthings.Icefield();
                    if (icefield > 0)
                    {
                        // The spawned ice field is not destroyed here.
                        GameObject o = Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                        freezetime = icefield;
                    }
                    if (frozen)
                    {
                    }
                    // The integer roll is 0 to 9, so the chance is the sum over 10. Icebreak 1,
                    // icefield 1 and luck 1 freeze on 0 to 2, which is 30%, and a sum of 10 or
                    // more always freezes. Refreezing only reapplies the tint; melttime keeps
                    // counting.
                    float ice = Random.Range(0, 10);
                    if (ice < icebreak + icefield + luck)
                    {
                        frozen = true;
                        GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                        SoundManager.Freeze();
                    }
                    hp -= magicdamage;
                    damageinterval = false;
                    damagecheck = true;
                    Destroy(other.gameObject);
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitI);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Ice();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        // Unlike the other non-lethal hits, this effect keeps its prefab scale.
                        GameObject o = Instantiate(HitI);
                        o.transform.position = this.transform.position;
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "icefield")
            {
                // Ungated and deals no damage: each entering field rolls 10 to 29 and freezes
                // below icefield plus luck. A sum of 15 freezes on 10 to 14, 5 of 20 rolls, and a
                // sum of 10 or less never freezes.
                float icefield = PlayerSetthings.Icefield();
                int ice = Random.Range(10, 30);
                float luck = PlayerSetthings.Luck();
                if (ice < icefield + luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();
                }
            }
            else if (other.tag == "thunder")
            {
                if (damageinterval)
                {
                    // Any chaining level above 0 starts a chain from this boss's position.
                    float chain = PlayerSetthings.Chaining();
                    if (chain > 0)
                    {
                        PlayerSetthings.MakeChain(transform.position);
                    }

                    hp -= magicdamage;
                    damageinterval = false;
                    damagecheck = true;
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;


                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Thunder();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "chaining")
            {
                if (damageinterval)
                {
                    // Chain hits deal the chaining level as damage and spread again only when it
                    // exceeds 100; chaining2 hits never spread.
                    float chain = PlayerSetthings.Chaining();
                    if (chain > 100)
                    {
                        PlayerSetthings.MakeChain(transform.position);
                    }
                    hp -= chain;
                    damageinterval = false;
                    damagecheck = true;
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Thunder();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "chaining2")
            {
                if (damageinterval)
                {
                    float chain = PlayerSetthings.Chaining();
                    hp -= chain;
                    damageinterval = false;
                    damagecheck = true;
                    if (hp <= 0)
                    {
                        ScoreManager.KillScore(exp);
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        float x = transform.position.x;
                        float y = transform.position.y;

                        GameObject bakuhatu2 = Instantiate(bakuhatuPrefab);
                        bakuhatu2.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0);
                        GameObject bakuhatu3 = Instantiate(bakuhatuPrefab2);
                        bakuhatu3.transform.position = new Vector3(x - 1.0f, y + 1.0f, 0);
                        GameObject bakuhatu4 = Instantiate(bakuhatuPrefab3);
                        bakuhatu4.transform.position = new Vector3(x + 1.0f, y + 1.0f, 0);
                        Destroy(bakuhatu2, 5f);
                        Destroy(bakuhatu3, 5f);
                        Destroy(bakuhatu4, 5f);
                        SoundManager.Thunder();
                        Cleard();
                        Destroy(this.gameObject);
                    }
                    else
                    {
                        GameObject o = Instantiate(HitT);
                        o.transform.position = this.transform.position;
                        o.transform.localScale = new Vector3(3, 3, (1));
                        SoundManager.Damage();
                        animator.SetTrigger("b1damagetrigger");
                    }
                }
            }
            else if (other.tag == "sparking")
            {
                // Ungated: removes a percentage of the current hp, so hp 1000 with sparking 10
                // leaves 900, then 810. Below 100 it cannot reach zero, and this branch runs no
                // kill sequence.
                float sparking = PlayerSetthings.Sparking();
                hp -= hp * sparking / 100;
                GameObject o = Instantiate(HitT);
                o.transform.position = this.transform.position;
                o.transform.localScale = new Vector3(3, 3, (1));
                SoundManager.Spark();
                animator.SetTrigger("b1damagetrigger");
            }
        // Runs for every tag, including unhandled ones; Destroy is deferred to the end of the
        // frame, so the slider can still be written after a kill.
        slider.value = hp;
    }
    /// <summary>
    /// Subtracts hp without touching the slider or checking for a kill; the bar updates at the next
    /// trigger hit or poison tick.
    /// </summary>
    public void Hplose(float damage)
    {
        hp -= damage;
    }
    /// <summary>
    /// Called each physics step while overlapping, so contact damage repeats every step with no
    /// gate of its own.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat>0)
            {
                // Integer roll 0 to 99: scapegoat 5 plus luck 2 diverts on 0 to 6, 7% of steps. A
                // diverted step hands the boss position to GameManager.ScapeGoat and deals no
                // damage.
                float judge = Random.Range(0,100);
                float luck = PlayerSetthings.Luck();
                if (judge < scapegoat+luck)
                {
                    GameObject gm = GameObject.Find("GameManager");
                    gm.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }
            // A frozen boss deals no contact damage; direction is -1 when the player is to the
            // left and 1 otherwise, and is passed to DecreaseHp.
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
                GameObject gm = GameObject.Find("GameManager");
                float luck = PlayerSetthings.Luck();
                float damage = attackdamage;
                // Roll 0 to 9, so luck 3 applies the cut on 0 to 2, 30% of steps, and luck 10 or
                // more always does.
                if (luck > Random.Range(0, 10))
                {
                    // A lucky roll cuts this contact's damage by 20%.
                    damage *= 0.8f;
                }
                gm.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }
    /// <summary>
    /// Returns the shared facing, which stays 0 until some unfrozen Boss5 has updated.
    /// </summary>
    public static int B1lookat()
    {
        return lookat;
    }
    /// <summary>
    /// Ends the stage only if GameManager.IsDead reports false. Player input is cut by retagging
    /// the player and moving the first five control buttons off screen, so controlbutton needs at
    /// least 5 entries.
    /// </summary>
    void Cleard()
    {
        GameObject gm = GameObject.Find("GameManager");
        bool dead = gm.GetComponent<GameManager>().IsDead();
        if (!dead)
        {
            BGMController.Boss1killed();
            // After retagging, FindGameObjectWithTag("Player") and tag checks such as
            // OnTriggerStay2D's no longer match the player.
            player.tag = "none";
            for (int i = 0; i < 5; i++)
            {
                controlbutton[i].transform.position = new Vector3(-100, -100, 0);
            }

            GameObject gm2 = GameObject.Find("GameManager");
            // KillBoss receives 8 and "Start6" after the music change, the retag and the button
            // moves.
            gm2.GetComponent<GameManager>().KillBoss(8f, "Start6");
        }
    }
}

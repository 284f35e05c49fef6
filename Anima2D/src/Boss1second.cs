/*
 * Drives a boss enemy that chases the player, attacks on a repeating timer and reacts to the
 * player's spells. Update runs several independent timers: a warning sound with a sideways lurch,
 * the freeze thaw, the poison drain, the hit cooldown and the attack cycle. OnTriggerEnter2D picks
 * a damage rule from the tag of the object that touched the boss, reading the amounts from
 * PlayerSetthings. It then closes the damageinterval gate, which Update reopens 0.05 s later. When
 * hp reaches zero the boss awards score, spawns effects, spawns boss2second through Cleard and
 * destroys itself, while OnTriggerStay2D hurts the player through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Boss1second : MonoBehaviour
{
    /// <summary>
    /// moveforce is the base chase speed, restored after a thaw; hp is both the current health and,
    /// at Start, the slider maximum; freezetime is overwritten by the icefield level on an ice hit;
    /// attackdamage is applied on each physics step of player contact.
    /// </summary>
    public float moveforce = 1f, hp, freezetime = 2f, attackdamage;
    /// <summary>
    /// Seconds spent frozen so far; Update resets it to zero on thaw, so any inspector value only
    /// shortens the first freeze.
    /// </summary>
    public float melttime;
    public int exp;
    public Canvas canvas;
    GameObject player;
    Slider slider;
    /// <summary>
    /// damageinterval is the gate every gated hit checks; a hit clears it and sets damagecheck, and
    /// Update turns damagecheck back into an open gate after 0.05 s.
    /// </summary>
    bool damagecheck, damageinterval = true, frozen, poisoned;
    /// <summary>
    /// delta counts the hit cooldown, nowspeed is the speed used this frame, magicdamage is cached
    /// once in Start, and poison holds the level read at the last ice hit.
    /// </summary>
    float delta, nowspeed, magicdamage, poison;
    int direction;
    public GameObject HitF, HitI, HitT;
    public GameObject icefieldPrefab, poisonPrefab, poisondeath;
    public GameObject bakuhatuPrefab, bakuhatuPrefab2, bakuhatuPrefab3, embersPrefab;
    public Animator animator;
    public GameObject attackprefab, attackprefab2;

    /// <summary>
    /// Static, so every instance shares one value, and the instance whose Update ran last decides
    /// what B1lookat returns; -1 means the player is to the left.
    /// </summary>
    static int lookat;

    /// <summary>
    /// danger drives the warning sound and dangeraction drives the lurch; both grow even while
    /// frozen but are only checked when not frozen.
    /// </summary>
    float danger, dangeraction ;
    bool alert;

    /// <summary>
    /// Attack cycle clock; after each attack it restarts at a random value between -1 and 2.5, so
    /// cycles vary in length.
    /// </summary>
    float span;

    public GameObject boss2second;

    private void Start()
    {
        nowspeed = moveforce;
        // Takes the last child named "Slider"; if none exists, slider stays null and the next line
        // throws.
        foreach (Transform child in canvas.transform)
        {
            if (child.name == "Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        // The current hp becomes the bar's full length, so the bar reads relative to the starting
        // health.
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        // Read only once, so later changes to the player's magic damage do not reach this boss.
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;

        span = 0;
    }

    private void Update()
    {
        // Skips all work while paused; without this the random chase and lurch steps would still
        // move the boss, because they are not scaled by deltaTime.
        if (Time.timeScale != 0) {
            danger += Time.deltaTime;
            dangeraction += Time.deltaTime;
            if (!frozen)
            {
                // danger is reset here at 8 s and again at 13 s, so the sound plays once per 13 s
                // lurch cycle.
                if (danger > 8f) { alert = true; danger = 0f; }
                if (alert) { GetComponent<AudioSource>().Play(); alert = false; }

                // Between 11 and 12 s the boss steps +1 unit per frame and between 12 and 13 s
                // steps -1 per frame; crossing x = 12 or x = -12 snaps it back to x = 11 or -11 at
                // y = -1.
                if (dangeraction > 12f) {
                    transform.Translate(-1f, 0f, 0f);
                    if (transform.position.x < -12) { transform.position = new Vector3(-11f, -1f, 0); }
                } else if (dangeraction > 11f)
                {
                    transform.Translate(1f, 0f, 0f);
                    if (transform.position.x > 12) { transform.position = new Vector3(11f, -1f, 0); }
                }
                // After a long freeze dangeraction can already be past 13 on thaw, so the cycle
                // takes one -1 step and then resets in that same frame.
                if (dangeraction > 13f) { danger = 0f; dangeraction = 0f; }
            }

            // If the player object has been destroyed, reading its transform throws; the catch
            // retargets the chase to the MainCamera object, and the cooldown below is skipped for
            // that one frame.
            try
            {
                if (player.transform.position.x < transform.position.x)
                {
                    lookat = -1;
                    if (!frozen)
                    {
                        // Moves toward the player by nowspeed times a random 1 to 2.5 each frame,
                        // so a frozen boss (nowspeed 0.1) crawls only if this branch runs; here it
                        // is skipped entirely when frozen.
                        transform.Translate(-nowspeed * Random.Range(1f, 2.5f), 0, 0);
                        // The body's x scale is 5 times the negative of lookat and the slider's x
                        // scale takes the opposite sign; the right-hand branch mirrors both.
                        transform.localScale = new Vector3(5f * -lookat, 5f, 1);
                        slider.transform.localScale = new Vector3(2, 2, 1);
                    }
                }
                else
                {
                    lookat = 1;
                    if (!frozen)
                    {
                        transform.Translate(nowspeed * Random.Range(1f, 2.5f), 0, 0);
                        transform.localScale = new Vector3(5f * -lookat, 5f, 1);
                        slider.transform.localScale = new Vector3(-2, 2, 1);
                    }
                }

                if (damagecheck)
                {
                    delta += Time.deltaTime;
                    // Reopens the hit gate once more than 0.05 s has passed since the last gated
                    // hit.
                    if (delta > 0.05f)
                    {
                        delta = 0;
                        damagecheck = false;
                        damageinterval = true;
                    }
                }
            }
            catch
            {
                player = GameObject.Find("MainCamera");
            }

            if (frozen)
            {
                melttime += Time.deltaTime;
                // Thaw check: once melttime passes freezetime, it restores white tint, base speed
                // and normal animation speed; until then each frame forces speed and animation to
                // 0.1.
                if (melttime > freezetime)                 {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    nowspeed = moveforce;

                    animator.speed = 1f;
                }
                else
                {
                    nowspeed = 0.1f;
                    animator.speed = 0.1f;
                }
            }
            // The hp > 0 guard keeps an already dead boss from scoring and dying twice in the
            // frame before Destroy takes effect.
            if (poisoned && hp > 0)
            {
                // Drain per frame, not per second: with poison 40, each frame removes 0.01 hp.
                hp -= poison / 4000;
                slider.value = hp;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject g = Instantiate(poisondeath);
                    g.transform.position = transform.position;
                    SoundManager.Damage();
                    Cleard();
                    Destroy(this.gameObject);
                }
            }

            span += Time.deltaTime;
            // A negative restart value leaves span at or below zero for up to 1 s; every frame in
            // that window fires the dodge trigger and shifts the boss 0.2 units away from the
            // player.
            if(span <= 0)
            {
                animator.SetTrigger("b1dodgetrigger");
                transform.position += new Vector3(-lookat * 0.2f, 0, 0);
            }
            // Fires only in the single frame where span crosses 2.5, giving a warning sound 0.5 s
            // before the attack.
            if(span >= 2.5f && span - Time.deltaTime < 2.5f)
            {
                GetComponent<AudioSource>().Play();
            }
            // Example: a restart at -0.5 gives about 0.5 s of dodging, the sound at 2.5 s and the
            // next attack at 3 s, so about 3.5 s per cycle.
            if (span > 3f)
            {
                span = Random.Range(-1, 2.5f);
                animator.SetTrigger("b1attacktrigger");

                GameObject g = Instantiate(attackprefab, transform.position, Quaternion.identity);
                // Uses the same facing sign as the body; the negative y scale mirrors the attack
                // vertically, and it lives 0.3 s while attackprefab2 lives 2 s.
                g.transform.localScale = new Vector3(5f * -lookat, -5, 1);
                Destroy(g, 0.3f);

                GameObject g2 = Instantiate(attackprefab2, transform.position, Quaternion.identity);
                Destroy(g2, 2);
            }
        }
    }

    /// <summary>
    /// Each tagged branch below is independent, but an object has one tag, so at most one runs per
    /// contact; every gated branch checks damageinterval first, and the death path ends with
    /// Destroy, which Unity defers to the end of the frame.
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
                    // Spawns one ember per embers level, each pushed up by 30 to 300 and sideways
                    // by -200 to 200 and removed after 3 s; these embers can then hit back through
                    // the "embers" branch.
                    for (float i = 0; i < embers; i++)
                    {
                        GameObject embersobj;
                        embersobj = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        embersobj.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        embersobj.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embersobj, 3);
                    }
                }
                // Fire deals half of the cached magic damage; with magicdamage 40 a hit removes 20
                // hp.
                hp -= magicdamage / 2;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        if (other.tag == "embers")
        {
            if (damageinterval)
            {
                Debug.Log("embershit");
                float embers = PlayerSetthings.Embers();
                // Ember damage is half the player's embers level, not magic damage.
                hp -= embers / 2;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        if (other.tag == "fireexplosion")
        {
            if (damageinterval)
            {
                float expdamage = PlayerSetthings.Explode();
                hp -= expdamage / 2;
                damageinterval = false;
                damagecheck = true;
                // Unlike fire and embers, the explosion object is destroyed only after the death
                // check, at the end of this branch.
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Fire();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitF);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
                Destroy(other.gameObject);
            }
        }
        if (other.tag == "ice")
        {
            if (damageinterval)
            {
                // Poisoning starts only when the player's poison level is above zero; the effect
                // object is parented to the boss once, but later hits still refresh the poison
                // level used by Update.
                poison = PlayerSetthings.Poison();
                if (poison > 0)
                {
                    if (!poisoned)
                    {
                        GameObject g;
                        g = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                        g.transform.parent = transform;
                    }
                    poisoned = true;
                }
                float luck = PlayerSetthings.Luck();
                float icebreak = PlayerSetthings.Icebreak();
                float icefield = PlayerSetthings.Icefield();
                if (icefield > 0)
                {
                    GameObject icefieldobj;
                    icefieldobj = Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    // Each ice hit with icefield above zero spawns a field and makes the freeze
                    // last icefield seconds.
                    freezetime = icefield;
                }
                // Instant kill on an already frozen boss: Random.Range(5, 100) returns an int from
                // 5 to 99, so icebreak + luck = 20 succeeds on 5..19, a 15/95 chance; hp is set to
                // 0 and the magic damage below pushes it negative so the death path runs.
                if (frozen && icebreak > 0)
                {
                    int icerand = Random.Range(5, 100);
                    if (icebreak + luck > icerand)
                    {
                        hp = 0;
                    }
                }
                // The int overload returns 0 to 9, so icebreak + icefield + luck = 3 freezes on 0,
                // 1 and 2, a 30% chance, and a sum of 10 or more always freezes.
                float frozenrate = Random.Range(0, 10);
                if (frozenrate < icebreak + icefield + luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();
                }
                // Ice deals the full cached magic damage, between fire's half and thunder's
                // double.
                hp -= magicdamage;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitI);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Ice();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitI);
                    // This surviving-hit effect keeps its prefab scale, unlike the other branches
                    // that set it to 3.
                    h.transform.position = transform.position;
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        // Ungated and damage-free: the field can freeze the boss on every contact;
        // Random.Range(10, 30) gives 10 to 29, so icefield + luck = 15 freezes on 10..14, a 25%
        // chance, and a sum of 10 or less never freezes.
        if (other.tag == "icefield")
        {
            float icefield = PlayerSetthings.Icefield();
            float frozenrate = Random.Range(10, 30);
            float luck = PlayerSetthings.Luck();
            if (frozenrate < icefield + luck)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.8f, 1f, 1f);
                SoundManager.Freeze();
            }
        }
        if (other.tag == "thunder")
        {
            if (damageinterval)
            {
                // Any chain level above zero starts a chain from here, and the hit itself deals
                // double magic damage.
                float chain = PlayerSetthings.Chaining();
                if (chain > 0)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= magicdamage * 2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        if (other.tag == "chaining")
        {
            if (damageinterval)
            {
                float chain = PlayerSetthings.Chaining();
                // A chain hit spreads further only when the chain level exceeds 100; otherwise it
                // just deals twice the chain level.
                if (chain > 100)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= chain * 2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        // Same damage as "chaining" but never starts a new chain.
        if (other.tag == "chaining2")
        {
            if (damageinterval)
            {
                float chain = PlayerSetthings.Chaining();
                hp -= chain * 2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    float x = transform.position.x;
                    float y = transform.position.y;
                    GameObject bakuhatu;
                    bakuhatu = Instantiate(bakuhatuPrefab);
                    bakuhatu.transform.position = new Vector3(x + 0.5f, y - 0.5f, 0f);
                    GameObject bakuhatu2;
                    bakuhatu2 = Instantiate(bakuhatuPrefab2);
                    bakuhatu2.transform.position = new Vector3(x - 1f, y + 1f, 0f);
                    GameObject bakuhatu3;
                    bakuhatu3 = Instantiate(bakuhatuPrefab3);
                    bakuhatu3.transform.position = new Vector3(x + 1, y + 1, 0f);
                    Destroy(bakuhatu, 5.0f);
                    Destroy(bakuhatu2, 5.0f);
                    Destroy(bakuhatu3, 5.0f);
                    SoundManager.Thunder();
                    Cleard();
                    Destroy(this.gameObject);
                }
                else
                {
                    GameObject h = Instantiate(HitT);
                    h.transform.position = transform.position;
                    h.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                    animator.SetTrigger("b1damagetrigger");
                }
            }
        }
        // Not gated and proportional to current health: with hp 500 and spark 10 it removes 500 ×
        // 20 / 100 = 100, leaving 400; this branch has no hp <= 0 check.
        if (other.tag == "sparking")
        {
            float spark = PlayerSetthings.Sparking();
            hp -= hp * spark * 2 / 100;
            GameObject h = Instantiate(HitT);
            h.transform.position = transform.position;
            h.transform.localScale = new Vector3(3, 3, 1);
            SoundManager.Spark();
            animator.SetTrigger("b1damagetrigger");
        }
        // Runs after every trigger, whatever the tag, so the bar always shows the hp left by the
        // branch above.
        slider.value = hp;
    }

    /// <summary>
    /// Runs on each physics step while the player overlaps the boss, so contact damage repeats for
    /// as long as the two touch.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if(scapegoat > 0)
            {
                // Random.Range(0, 100) returns 0 to 99, so scapegoat + luck = 15 gives a 15%
                // chance; on success GameManager handles it with the boss position and this step
                // deals no damage.
                float rand = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (rand < scapegoat + luck)
                {
                    GameObject gameManager = GameObject.Find("GameManager");
                    gameManager.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }
            // A frozen boss deals no contact damage; direction tells DecreaseHp which side the hit
            // came from.
            if (!frozen)
            {
                if (player.transform.position.x < this.transform.position.x)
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
                // The int overload returns 0 to 9, so luck 3 cuts the damage by 20% on 0, 1 and 2,
                // a 30% chance.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                gameManager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }
        }
    }

    /// <summary>
    /// Returns the shared static facing value written by the last instance whose Update ran.
    /// </summary>
    public static int B1lookat()
    {
        return lookat;
    }

    /// <summary>
    /// Called on every death path before the boss is destroyed, and spawns the boss2second prefab 5
    /// units right of and 5 units above this boss's position.
    /// </summary>
    void Cleard()
    {
        Instantiate(boss2second, transform.position + new Vector3(5, 5, 0), Quaternion.identity);
    }
}

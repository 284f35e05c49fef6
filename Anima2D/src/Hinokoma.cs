/*
 * An enemy that waits three unfrozen seconds, then walks sideways toward the side the player was
 * on at spawn. It takes damage from tagged magic triggers, can be frozen or poisoned, and hurts
 * the player on contact through the GameManager. Start finds the health slider, reads magic damage
 * once and picks the walking sign. Update runs the attack delay, movement, the hit-window reset,
 * thawing and poison ticks. OnTriggerEnter2D and Update share damageinterval, damagecheck and
 * delta, which gate most hits to one per 0.05 seconds. OnTriggerStay2D applies contact damage or a
 * scapegoat roll.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Hinokoma : MonoBehaviour
{
    /// <summary>
    /// True while a gated hit may land; a hit clears it and Update sets it back once delta passes
    /// 0.05 seconds.
    /// </summary>
    bool damageinterval = true;
    public int exp;
    public Canvas canvas;
    Slider slider;
    public float hp;
    /// <summary>
    /// Set by each gated hit so that Update starts counting delta toward reopening the hit window.
    /// </summary>
    bool damagecheck = false;
    float delta = 0;
    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;
    /// <summary>
    /// Distance passed to Translate each frame, not scaled by deltaTime; Start flips its sign
    /// toward the player and thawing copies it back into nowspeed.
    /// </summary>
    public float moveforce = 0.02f;
    /// <summary>
    /// Current per-frame step, held at zero while frozen.
    /// </summary>
    float nowspeed;
    bool frozen = false;
    /// <summary>
    /// Grows by a tenth of each frame's deltaTime while frozen; with freezetime 0.3 the enemy thaws
    /// after about 3 seconds.
    /// </summary>
    public float melttime = 0;
    /// <summary>
    /// Overwritten with the Icefield level when an ice hit arrives with that level above zero;
    /// otherwise it keeps its Inspector value.
    /// </summary>
    public float freezetime;
    public Animator animator;
    GameObject player;
    /// <summary>
    /// Read once in Start, so later changes to the player's magic damage do not reach enemies
    /// already spawned.
    /// </summary>
    float magicdamage;
    public float attackdamage;
    /// <summary>
    /// Sign passed to DecreaseHp: -1 when the player is left of this enemy, 1 otherwise.
    /// </summary>
    int direction = 0;
    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Set from the latest ice hit; while poisoned, Update takes poison/50 from hp every frame.
    /// </summary>
    float poison;
    bool poisoned = false;
    public GameObject poisondeath;
    /// <summary>
    /// Stays false for the first 3 unfrozen seconds; movement starts only once it is true, and it
    /// is never cleared.
    /// </summary>
    bool attackflag= false;
    float atkdelta = 0;

    // Start is called before the first frame update
    void Start()
    {
        nowspeed = moveforce;
        // Takes the child named "Slider"; with several, the last one wins; with none, slider stays
        // null and the next line throws.
        foreach (Transform child in canvas.transform)
        {
            if (child.name == "Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        // The bar's range is the starting hp, so it shows the fraction left.
        slider.maxValue = hp;
        slider.value = hp;
        // If no object has the Player tag, the position check below throws, the empty catch
        // swallows it, and neither speed nor scale is changed.
        player = GameObject.FindGameObjectWithTag("Player");
        magicdamage = PlayerSetthings.MagicDamage();
        melttime = 0;
        poisoned = false;
        attackflag = false;
        atkdelta = 0;
        try
        {
            if (player.transform.position.x < transform.position.x)
            {
                // Speed, and moveforce that thawing restores, are made negative when the player is
                // to the left, so Translate moves toward the player.
                nowspeed *= -1;
                moveforce *= -1;
                // Both branches set the same scale; Update mirrors x to -2 once the enemy moves
                // right.
                transform.localScale = new Vector3(2, 2, 1);
                slider.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            }
            else
            {
                transform.localScale = new Vector3(2, 2, 1);
                slider.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            }
        }
        catch
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown pauses while frozen, so freezing delays the first move.
        if (!attackflag && !frozen)
        {
            atkdelta += Time.deltaTime;
            if(atkdelta > 3)
            {
                attackflag = true;
                // Runs once, since attackflag is never reset.
                animator.SetTrigger("walk");
                GetComponent<AudioSource>().Play();
            }
        }
        // While paused, movement, the hit window, thawing and poison all stop.
        if (Time.timeScale!=0) {
            try
            {
                if (!frozen && attackflag)
                {
                    if (nowspeed > 0)
                    {
                        transform.localScale = new Vector3(-2, 2, 1);
                    }
                    transform.Translate(nowspeed, 0, 0);
                }
                if (damagecheck)
                {
                    delta += Time.deltaTime;
                    // Reopens the hit window about 0.05 seconds after the last gated hit.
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
                // If the movement block throws, player is re-pointed at the object named
                // MainCamera.
                player = GameObject.Find("MainCamera");
            }
            if (frozen)
            {
                melttime += Time.deltaTime/10;
                if (melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // moveforce still carries the sign chosen in Start, so the enemy resumes
                    // toward the same side.
                    nowspeed = moveforce;
                    animator.speed = 1;
                }
                else
                {
                    // While frozen, speed and animation are held at zero every frame; the thaw
                    // branch restores moveforce, which keeps the sign set in Start toward the
                    // player.
                    nowspeed = 0;
                    animator.speed = 0;
                }
            }
            if (poisoned && hp > 0)
            {
                // Loss per frame, so it follows the frame rate: poison 5 takes 0.1 per frame,
                // about 6 hp per second at 60 frames.
                hp -= poison / 50;
                slider.value = hp;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    // A poison death shows only the poisondeath effect and the damage sound,
                    // unlike the magic kill paths.
                    GameObject poisondead = Instantiate(poisondeath);
                    poisondead.transform.position = transform.position;
                    SoundManager.Damage();
                    Destroy(gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Picks a branch by the other collider's tag; most branches run only while damageinterval is
    /// true, and every path ends by refreshing the slider.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "fire")
        {
            if (damageinterval)
            {
                // Spawns one ember per whole or partial unit of the Embers level (2.5 spawns 3),
                // each pushed up and randomly sideways and removed after 3 seconds.
                float embers = PlayerSetthings.Embers();
                if (embers > 0)
                {
                    for (float i = 0; i < embers; i++)
                    {
                        GameObject part = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        part.GetComponent<Rigidbody2D>().AddForce((Vector2)transform.up * UnityEngine.Random.Range(30, 300));
                        part.GetComponent<Rigidbody2D>().AddForce((Vector2)transform.right * UnityEngine.Random.Range(-200, 200));
                        Destroy(part,3);
                    }
                }
                // Fire deals half of magicdamage.
                hp -= magicdamage/2;
                damageinterval = false;
                damagecheck = true;
                // The projectile is destroyed only when the hit lands; one arriving inside the hit
                // window passes through.
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "embers")
        {
            // Embers start at this enemy's position just after a fire hit has closed the window,
            // so any that touch it within 0.05 seconds do no damage and are not destroyed.
            if (damageinterval)
            {
                Debug.Log("embershit");
                float embers = PlayerSetthings.Embers();
                // Ember damage is half the Embers level, not magicdamage.
                hp -= embers / 2;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "fireexplosion")
        {
            if (damageinterval)
            {
                // Damage is half the Explode level; the explosion object is destroyed after the
                // kill check.
                float boms = PlayerSetthings.Explode();
                hp -= boms / 2;
                // Like the other hits, the explosion clears damageinterval, so it blocks the next
                // hit during the 0.05 second window.
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Fire();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitF);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {

            if (damageinterval)
            {
                // Overwritten on every ice hit, so the poison tick follows the latest level.
                poison = PlayerSetthings.Poison();
                if (poison > 0)
                {
                    // The poison effect is created only on first poisoning and parented to this
                    // enemy so it follows it.
                    if (!poisoned) {
                        GameObject poison = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                        poison.transform.parent = this.transform;
                    }
                    poisoned = true;
                    
                }
                float breaks = PlayerSetthings.Icebreak();
                float lucks = PlayerSetthings.Luck();
                float icefield = PlayerSetthings.Icefield();
                if (icefield>0)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }
                // Shatter roll on a frozen enemy: integer Range(0,100) gives 0–99, so luck 5 plus
                // break 10 kills when the roll is below 15, a 15% chance.
                if (frozen && breaks > 0)
                {
                    int rand = UnityEngine.Random.Range(0,100);
                    if(lucks+breaks > rand)
                    {
                        hp = 0;
                    }
                }
                // Integer Range(0,10) gives 0–9; a sum of 3 freezes on 0, 1 or 2, a 30% chance,
                // and any sum of 10 or more always freezes.
                float freeze = UnityEngine.Random.Range(0, 10);
                if (freeze < breaks + icefield + lucks)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                    SoundManager.Freeze();
                }
                // Ice deals double magicdamage, applied after the shatter may already have set hp
                // to 0.
                hp -= magicdamage * 2;
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitI);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Ice();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitI);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "icefield")
        {
            // Not gated by damageinterval and the field is not destroyed, so every fresh entry
            // rolls again with chance (icefield+luck)/10.
            float icefield = PlayerSetthings.Icefield();
            float freeze = UnityEngine.Random.Range(0, 10);
            float lucks = PlayerSetthings.Luck();
            if (freeze < icefield + lucks)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0, 0.8f, 1, 1);
                SoundManager.Freeze();
            }
        }
        else if (other.tag == "thunder")
        {
            if (damageinterval)
            {
                // Any Chaining level spawns a chain at this enemy; the thunder object itself is
                // left in place.
                float chaining = PlayerSetthings.Chaining();
                if (chaining > 0)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= magicdamage/2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Thunder();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if(other.tag == "chaining")
        {
            if (damageinterval)
            {
                float chaining = PlayerSetthings.Chaining();
                // A chain link spreads further only when Chaining is above 7, and its damage is
                // half the Chaining level.
                if(chaining > 7)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                hp -= chaining/2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Thunder();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "chaining2")
        {
            if (damageinterval)
            {
                // This tag never spawns another chain, so a cascade ends here.
                float chaining = PlayerSetthings.Chaining();
                Debug.Log("骸骨は" + chaining + "のダメージを受けた");
                hp -= chaining / 2;
                damageinterval = false;
                damagecheck = true;
                if (hp <= 0)
                {
                    ScoreManager.KillScore(exp);
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    GameObject killeffect = Instantiate(Killed);
                    killeffect.transform.position = transform.position;
                    SoundManager.Thunder();
                    Destroy(gameObject);
                }
                else
                {
                    GameObject effect = Instantiate(HitT);
                    effect.transform.position = transform.position;
                    SoundManager.Damage();
                }
            }
        }
        else if (other.tag == "sparking")
        {
            float sparking = PlayerSetthings.Sparking();
            // Takes 2×sparking percent of current hp: sparking 5 on 40 hp removes 4. Ungated, and
            // this branch has no kill check.
            hp -= (hp * sparking * 2) / 100;
            GameObject effect = Instantiate(HitT);
            effect.transform.position = transform.position;
            SoundManager.Spark();
        }
        // Runs after every branch, including ones that destroyed this object; Destroy takes effect
        // only at the end of the frame.
        slider.value = hp;
    }
    /// <summary>
    /// Runs on each physics step while overlapping the player, with no hit window, so contact
    /// damage repeats every step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if(scapegoat > 0)
            {
                // Float Range(0,100) gives a value in [0,100), so scapegoat 10 with luck 5
                // succeeds about 15% of the time and skips damage for that step.
                float rand = UnityEngine.Random.Range(0, 100);
                float lucks = PlayerSetthings.Luck();
                if (rand < scapegoat + lucks)
                {
                    var manager = GameObject.Find("GameManager").GetComponent<GameManager>();
                    manager.ScapeGoat(transform.position);
                    return;
                }               
            }
            // Frozen enemies deal no contact damage.
            if (!frozen) {
                // Direction is taken from current positions, unlike the walking sign fixed in
                // Start.
                if (player.transform.position.x < transform.position.x)
                {
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }
                var gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
                float lucks = PlayerSetthings.Luck();
                float damage = attackdamage;
                // On a luck roll this contact's damage is multiplied by 0.8; attackdamage itself
                // is kept for later contacts.
                if (lucks > UnityEngine.Random.Range(0,10))
                {
                    // With luck 3, Range(0,10) gives 0–9 and values 0, 1 and 2 pass, a 30% chance
                    // of the reduction.
                    damage *= 0.8f;
                }
                // GameManager is looked up by name on every contact step.
                gameManager.DecreaseHp(damage, direction);
            }
        }
    }
}

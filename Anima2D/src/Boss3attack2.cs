/*
 * Turns player attacks that touch this object into damage on the Boss3 component of the object
 * named Boss3, and damages the player on contact. Start links the canvas Slider, caches the player
 * and MagicDamage, and reads the spin direction from Boss3.B1lookat. OnTriggerEnter2D chooses one
 * branch by tag, and a branch may spawn embers, attach poison, freeze, break or start a chain.
 * Gated branches clear damageinterval, and Update restores it after a short delay. Update also
 * spins the object, thaws it and drains the local hp while poisoned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss3attack2 : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    /// <summary>
    /// The last canvas child named "Slider". Its value is written only at the end of
    /// OnTriggerEnter2D, so poison drain appears on the next trigger.
    /// </summary>
    Slider slider;

    public float moveforce = 1f;
    public float hp;
    /// <summary>
    /// Set by each gated hit. Update then counts delta up and, once it passes 0.05 s, clears this
    /// flag and sets damageinterval true again.
    /// </summary>
    bool damagecheck;
    float delta;
    bool damageinterval = true;

    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject bakuhatuPrefab;
    public GameObject bakuhatuPrefab2;
    public GameObject bakuhatuPrefab3;

    /// <summary>
    /// Seconds a freeze lasts. Ice hits with Icefield above zero replace it with that value.
    /// </summary>
    public float freezetime = 2f;
    float nowspeed;
    bool frozen;
    /// <summary>
    /// Accumulates only while frozen and resets to 0 on thaw, so a second freeze during a freeze
    /// keeps the old count.
    /// </summary>
    public float melttime;

    public Animator animator;
    GameObject player;
    float magicdamage;
    public float attackdamage;
    int direction;

    public GameObject embersPrefab;
    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Drain rate taken from Poison() on the latest ice hit. It is divided by 4000 and subtracted
    /// from hp each frame while poisoned.
    /// </summary>
    float poison;
    bool poisoned;
    public GameObject poisondeath;

    /// <summary>
    /// The sign from Boss3.B1lookat() chooses the spin direction in Update.
    /// </summary>
    int lookat;
    GameObject boss3;
    public Button[] controlbutton;

    // Start is called before the first frame update
    void Start()
    {
        // Every damaging branch calls Hplose on this object's Boss3 component. The canvas must
        // have a child named Slider, or the slider assignments throw.
        boss3 = GameObject.Find("Boss3");
        nowspeed = moveforce;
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
        // Cached once, so later MagicDamage changes do not affect fire, ice or thunder damage
        // here.
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;
        lookat = Boss3.B1lookat();
    }

    // Update is called once per frame
    void Update()
    {
        // While paused with timeScale 0, the lockout, thaw and poison are all held.
        if (Time.timeScale != 0)
        {
            // An exception from the rotation or timer is dropped, and the freeze and poison steps
            // still run.
            try
            {
                // The spin is not scaled by deltaTime: lookat 1 turns the object 1.2 degrees
                // clockwise per frame, so 72 degrees per second at 60 fps.
                transform.Rotate(0, 0, -lookat * 1.2f);
                if (damagecheck == true)
                {
                    delta += Time.deltaTime;

                    // At 60 fps, delta first exceeds 0.05 after 4 frames, so gated hits in those
                    // frames are ignored.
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

            }


            if (frozen)
            {
                melttime += Time.deltaTime;
                // At thaw the tint goes back to white and the animator to full speed. While
                // frozen, animation runs at 0.1.
                if (melttime > freezetime)
                {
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
            if (poisoned)
            {
                // Per frame: poison 80 removes 0.02 each frame. Only this component's hp drops;
                // Boss3 is not told.
                hp -= poison / 4000;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        // Only the first branch whose tag matches runs.
        if (other.tag == "fire")
        {
            if (damageinterval == true)
            {
                float attack = PlayerSetthings.Embers();
                if (attack > 0)
                {
                    // The float loop spawns ceil(attack) embers: attack 1.2 gives two.
                    for (float i = 0; i < attack; i++)
                    {

                        GameObject embers = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        // With int arguments Random.Range excludes its maximum, so the forces are
                        // 30 to 299 up and -200 to 199 sideways. Embers are removed after 3 s.
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embers, 3f);
                    }
                }

                boss3.GetComponent<Boss3>().Hplose(magicdamage / 2);
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                // In this code only poison lowers this hp, so the hit flash and sound play while
                // it stays positive.
                if (hp > 0)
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
                float attack = PlayerSetthings.Embers();
                boss3.GetComponent<Boss3>().Hplose(attack / 2);
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                if (hp > 0)
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                }

            }
        }
        else if (other.tag == "fireexplosion")
        {
            if (damageinterval == true)
            {
                float attack = PlayerSetthings.Explode();

                boss3.GetComponent<Boss3>().Hplose(attack / 2);
                damageinterval = false;
                damagecheck = true;
                if (hp > 0)
                {
                    GameObject hit = Instantiate(HitF);
                    hit.transform.position = transform.position;
                    hit.transform.localScale = new Vector3(3, 3, 1);
                    SoundManager.Damage();
                }
                Destroy(other.gameObject);
            }
        }
        else if (other.tag == "ice")
        {
            if (damageinterval == true)
            {
                // Overwritten on every ice hit. The poison prefab is parented to this object only
                // on the first poisoning.
                poison = PlayerSetthings.Poison();
                if (poison > 0)
                {
                    if (poisoned == false)
                    {
                        GameObject p = Instantiate(poisonPrefab, transform.position, Quaternion.identity);
                        p.transform.parent = transform;
                    }
                    poisoned = true;
                }
                float luck = PlayerSetthings.Luck();

                float icebreak = PlayerSetthings.Icebreak();
                float icefield = PlayerSetthings.Icefield();
                if (icefield > 0)
                {
                    Instantiate(icefieldPrefab, transform.position, Quaternion.identity);
                    freezetime = icefield;
                }
                // Uses the frozen state from before this hit's own freeze roll. Random.Range(0,
                // 50) gives 0 to 49: a sum of 10 succeeds on 0 to 9, a 20% chance, and deals
                // 10000000.
                if (frozen && icebreak > 0)
                {
                    int random = Random.Range(0, 50);
                    if (icebreak + luck > random)
                    {
                        boss3.GetComponent<Boss3>().Hplose(10000000);
                    }
                }
                // The int roll from 0 to 9 is stored as a float. A sum of 4 freezes on 0 to 3, a
                // 40% chance, and 10 or more always freezes.
                float rand = Random.Range(0, 10);
                if (rand < icebreak + icefield + luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();

                }
                // Damage is applied regardless of the break and freeze outcomes.
                boss3.GetComponent<Boss3>().Hplose(magicdamage * 2);
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);

            }
        }
        else if (other.tag == "icefield")
        {
            // Not gated by damageinterval, and the field object stays, so each new contact rolls
            // again.
            float icefield = PlayerSetthings.Icefield();
            // The range is 10 to 29: a sum of 20 freezes on 10 to 19, half the time. A sum of 10
            // or less never freezes.
            float random = Random.Range(10, 30);
            float luck = PlayerSetthings.Luck();
            if (random < icefield + luck)
            {
                frozen = true;
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                SoundManager.Freeze();
            }

        }
        else if (other.tag == "thunder")
        {
            if (damageinterval == true)
            {
                // A chain starts whenever Chaining() is positive. The thunder object is not
                // destroyed, and the damage is magicdamage.
                float chain = PlayerSetthings.Chaining();
                if (chain > 0)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                boss3.GetComponent<Boss3>().Hplose(magicdamage);
                damageinterval = false;
                damagecheck = true;
            }
        }
        else if (other.tag == "chaining")
        {
            if (damageinterval == true)
            {
                float chaindamage = PlayerSetthings.Chaining();
                // Spreads further only above 100 damage. chaining2 deals the same damage but never
                // spreads.
                if (chaindamage > 100)
                {
                    PlayerSetthings.MakeChain(transform.position);
                }
                boss3.GetComponent<Boss3>().Hplose(chaindamage);
                damageinterval = false;
                damagecheck = true;
            }
        }
        else if (other.tag == "chaining2")
        {
            if (damageinterval == true)
            {
                float chaindamage = PlayerSetthings.Chaining();
                boss3.GetComponent<Boss3>().Hplose(chaindamage);
                damageinterval = false;
                damagecheck = true;
            }
        }
        else if (other.tag == "sparking")
        {
            // Ungated. The damage depends on this component's hp: hp 200 with Sparking 5 gives 200
            // * 5 * 2 / 100 = 20.
            float attack = PlayerSetthings.Sparking();
            boss3.GetComponent<Boss3>().Hplose(hp * attack * 2 / 100);
            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            hit.transform.localScale = new Vector3(3, 3, 1);
            SoundManager.Spark();
        }
        // Runs for every trigger, including unmatched tags.
        slider.value = hp;
    }
    /// <summary>
    /// Called every physics step during overlap with the player, so contact damage repeats each
    /// step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The roll is 0 to 99: scapegoat 20 plus luck 0 succeeds on 0 to 19, and ScapeGoat
                // replaces this step's damage.
                float random = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (random < scapegoat + luck)
                {
                    GameObject g = GameObject.Find("GameManager");
                    g.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
            // A frozen object skips contact damage entirely.
            if (!frozen)
            {
                // When the x positions are equal, direction becomes 1.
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
                // 0..9 as integers. The 0.8 factor applies to this contact only.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                gameManager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }

        }
    }


    /// <summary>
    /// Exits if GameManager says the player is dead. Otherwise it calls BGMController.Boss1killed,
    /// retags the player "none", moves the first four controlbutton entries to (-100, -100), and
    /// calls KillBoss with 8 and "Start2". The array needs at least four buttons.
    /// </summary>
    private void Cleard()
    {
        GameObject m = GameObject.Find("GameManager");
        bool dead = m.GetComponent<GameManager>().IsDead();
        if (dead == false)
        {
            BGMController.Boss1killed();
            player.tag = "none";
            for (int i = 0; i < 4; i++)
            {
                controlbutton[i].transform.position = new Vector3(-100, -100, 0f);
            }
            GameObject gameManager = GameObject.Find("GameManager");
            gameManager.GetComponent<GameManager>().KillBoss(8f, "Start2");
        }
    }
}

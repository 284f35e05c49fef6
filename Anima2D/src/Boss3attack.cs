/*
 * Applies player attacks that touch this object as damage to the Boss3 component on the object
 * named Boss3, and hurts the player on contact. Start finds the canvas Slider, caches the player
 * and MagicDamage, and reads the spin direction. OnTriggerEnter2D picks one branch by tag: it
 * calls Hplose, and it may spawn embers, attach poison, freeze the object or start a chain. Most
 * branches are gated by damageinterval, which a hit clears and Update restores after a short
 * delay. Update also spins the object, thaws it after freezetime and drains the local hp while
 * poisoned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss3attack : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    /// <summary>
    /// Taken from the last canvas child named "Slider". Its range comes from hp in Start, and its
    /// value is refreshed only at the end of OnTriggerEnter2D, so poison drain shows on the next
    /// trigger.
    /// </summary>
    private Slider slider;

    public float moveforce = 1f;
    public float hp;
    /// <summary>
    /// Together with damageinterval this forms the hit lockout: a gated hit clears damageinterval
    /// and sets this flag, and Update sets damageinterval back once delta passes 0.05 s.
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
    /// Seconds a freeze lasts. An ice hit with Icefield above zero overwrites it with that value.
    /// </summary>
    public float freezetime = 2f;
    float nowspeed;
    bool frozen;
    /// <summary>
    /// Time spent frozen so far. It is reset to 0 only on thaw, so freezing again while already
    /// frozen does not extend the freeze.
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
    /// The last Poison() value read on an ice hit. While poisoned, Update subtracts poison / 4000
    /// from hp every frame.
    /// </summary>
    float poison;
    bool poisoned;
    public GameObject poisondeath;
    /// <summary>
    /// Read once from Boss3.B1lookat() in Start. Its sign sets the spin direction in Update and
    /// which side the ground effect appears on.
    /// </summary>
    int lookat;
    GameObject boss3;

    public GameObject effect;
    public Button[] controlbutton;

    // Start is called before the first frame update
    void Start()
    {
        // Every damaging branch calls Hplose on this object's Boss3 component. The canvas also
        // needs a child named Slider, or the slider lines below throw.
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
        // MagicDamage is read only once, so later changes do not affect fire, ice or thunder
        // damage to this object.
        magicdamage = PlayerSetthings.MagicDamage();
        poisoned = false;
        lookat = Boss3.B1lookat();
    }

    // Update is called once per frame
    void Update()
    {
        // While timeScale is 0, the lockout timer, thaw and poison all stop advancing.
        if (Time.timeScale != 0)
        {
            // Any exception from the rotation or timer is discarded, and the frozen and poison
            // steps still run.
            try
            {
                // Rotation is per frame and not scaled by deltaTime: with lookat 1 the object
                // turns 1.2 degrees clockwise every frame.
                transform.Rotate(0, 0, -lookat * 1.2f);
                if (damagecheck == true)
                {
                    delta += Time.deltaTime;

                    // At 60 fps, delta first exceeds 0.05 after 4 frames (about 0.067 s), and
                    // gated hits during those frames are ignored.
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
                // Thawing restores the white tint and normal animation. Until then, animation runs
                // at one tenth speed.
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
                // The drain is per frame: poison 40 removes 0.01 each frame, or 0.6 per second at
                // 60 fps. It lowers only this component's hp, not Boss3's.
                hp -= poison / 4000;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        // Tags are tested in order, and only the first matching branch runs.
        if (other.tag == "fire")
        {
            if (damageinterval == true)
            {
                float attack = PlayerSetthings.Embers();
                if (attack > 0)
                {
                    // The float counter spawns ceil(attack) embers: attack 2.5 gives i = 0, 1, 2,
                    // so three embers.
                    for (float i = 0; i < attack; i++)
                    {

                        GameObject embers = Instantiate(embersPrefab, transform.position, Quaternion.identity);
                        // Random.Range with int arguments excludes its maximum, so the upward
                        // force is 30 to 299 and the sideways force is -200 to 199. Each ember is
                        // removed after 3 s.
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30, 300));
                        embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200, 200));
                        Destroy(embers, 3f);
                    }
                }

                boss3.GetComponent<Boss3>().Hplose(magicdamage / 2);
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);
                // This hp is the component's own value, which in this code only poison lowers. The
                // flash and sound play while it is positive.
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
                // Poison is re-read on every ice hit, so the latest value sets the drain rate. The
                // poison prefab is attached as a child only the first time.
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
                // Frozen is checked before this hit's freeze roll, so the break can only follow an
                // earlier freeze. Random.Range(0, 50) gives 0 to 49: icebreak 5 plus luck 3
                // succeeds on 0 to 7, a chance of 8 in 50.
                if (frozen && icebreak > 0)
                {
                    int random = Random.Range(0, 50);
                    if (icebreak + luck > random)
                    {
                        boss3.GetComponent<Boss3>().Hplose(10000000);
                    }
                }
                // The int range 0 to 9 is stored as a float. A sum of 3 freezes on 0, 1 or 2, a
                // 30% chance, and a sum of 10 or more always freezes.
                float rand = Random.Range(0, 10);
                if (rand < icebreak + icefield + luck)
                {
                    frozen = true;
                    GetComponent<SpriteRenderer>().color = new Color(0f, 0.8f, 1f, 1f);
                    SoundManager.Freeze();

                }
                // Ice damage lands whether or not the break or freeze rolls succeeded.
                boss3.GetComponent<Boss3>().Hplose(magicdamage * 2);
                damageinterval = false;
                damagecheck = true;
                Destroy(other.gameObject);

            }
        }
        else if (other.tag == "icefield")
        {
            // This branch is not gated by damageinterval, and the field is not destroyed, so every
            // new contact rolls again.
            float icefield = PlayerSetthings.Icefield();
            // The range is 10 to 29: a sum of 15 freezes on 10 to 14, a chance of 5 in 20. A sum
            // of 10 or less never freezes.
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
                // Thunder starts a chain whenever Chaining() is positive. It deals magicdamage and
                // leaves the thunder object in place.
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
                // A chaining hit spreads further only when its damage exceeds 100, while chaining2
                // hits never spread.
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
            // This branch is ungated and scales with this component's hp: hp 500 with Sparking 3
            // gives 500 * 3 * 2 / 100 = 30.
            float attack = PlayerSetthings.Sparking();
            boss3.GetComponent<Boss3>().Hplose(hp * attack * 2 / 100);
            GameObject hit = Instantiate(HitT);
            hit.transform.position = transform.position;
            hit.transform.localScale = new Vector3(3, 3, 1);
            SoundManager.Spark();
        }
        else if (other.name == "ground")
        {
            // The ground is matched by collider name, not tag. The effect appears 2.5 units toward
            // the lookat side and 2.2 units below, and is removed after 1 s.
            GameObject e = Instantiate(effect, transform.position + new Vector3(2.5f * lookat, -2.2f, 0f), Quaternion.identity);
            e.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(e, 1f);
        }

        // This runs after every trigger, whether or not a branch matched.
        slider.value = hp;
    }
    /// <summary>
    /// Runs every physics step while the player overlaps, so contact damage repeats each step with
    /// no lockout.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The roll is an int from 0 to 99: scapegoat 10 plus luck 5 succeeds on 0 to 14, a
                // 15% chance. On success ScapeGoat is called and this step deals no damage.
                float random = Random.Range(0, 100);
                float luck = PlayerSetthings.Luck();
                if (random < scapegoat + luck)
                {
                    GameObject g = GameObject.Find("GameManager");
                    g.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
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
                // 0..9 as integers. For example, luck 3 gives 30%. The reduction applies to this
                // contact only: 10 becomes 8.
                if (luck > Random.Range(0, 10))
                {
                    damage *= 0.8f;
                }
                gameManager.GetComponent<GameManager>().DecreaseHp(damage, direction);
            }

        }
    }


    /// <summary>
    /// Does nothing if GameManager reports the player dead. Otherwise it calls
    /// BGMController.Boss1killed and retags the player so the "Player" tag no longer finds it. It
    /// then moves the first four control buttons to (-100, -100), which needs controlbutton to hold
    /// at least four entries, and calls KillBoss with 8 and "Start2".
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

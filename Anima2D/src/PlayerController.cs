/*
 * Moves, jumps and attacks with the player from the arrow and Space keys or from the static
 * commands the UI buttons call. The static methods only record a request in static fields, and
 * Update applies it: horizontal force capped by the speed setting, a jump velocity, the attack
 * button's cooldown state, attack effects chosen by magic attribute and shot count, and animation
 * triggers. Contact with a block or enemy re-arms jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public Rigidbody2D rigid2D;
    public Animator animator;
    //ジャンプの強さをInspectorから設定できるように
    public float jumpforce;
    //1回だけジャンプしたかどうかの判定
    private static bool jumped;

    // 左右移動の速度
    public float moveforce;

    //  移動の最大速度
    float maxspeed;

    //現在の速度
    static float speedx;

    //動かす方向
    static int key;

    /// <summary>
    /// Seconds since the last attack; only the button's interactable state depends on it, since the
    /// Space key and Attack() set attacking without checking it.
    /// </summary>
    static float attackInterval;

    static bool attacking;
    float attackSpeed;

    //使用する魔法の形
    public GameObject[] magicPrefab;

    /// <summary>
    /// Base index into magicPrefab; extra shots use the next one or two entries, so the array needs
    /// magicnumber + 3 entries when maisu is 2 or 3.
    /// </summary>
    static int magicnumber;

    string attribute;

    public GameObject[] attackPrefab;
    public Button AttackButton;
    public GameObject[] firearrow;

    public GameObject sparkingPrefab;

    public static bool DeadFlag;


    void Awake()
    {
        PlayerPrefs.SetInt("NOWWEAPON", magicnumber);
    }
    void Start()
    {
        moveforce = 40f;
        maxspeed = PlayerSetthings.MoveSpeed();
        Debug.Log("maxspeed" + maxspeed);
        // Static state outlives scene loads, so it is reset here; canjump and lookat are not reset
        // and carry over.
        jumped = false;
        attacking = false;
        key = 0;
        DeadFlag = false;

    }

    // Update is called once per frame

    void Update()
    {

        if (Input.GetKey(KeyCode.RightArrow))
        {
            //右矢印キー系ならば右方向が正になる値を入れる
            MoveRight();
        }
        // Releasing either arrow clears the direction even while the other is held; the held one
        // sets it again next frame.
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            Stop();
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            MoveLeft();
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            Stop();
        }

        // Jumping also needs canjump, so a second press in the air does nothing until contact
        // re-arms it.
        if (Input.GetKeyDown(KeyCode.UpArrow) && jumped == false)
        {
            Jumping();
        }

        // The request is consumed here once; setting velocity outright also discards the
        // horizontal speed at take-off.
        if (jumped)
        {
            animator.SetTrigger("JumpTrigger");
            jumped = false;
            GetComponent<AudioSource>().Play();
            //  上方向に速度(jumpforece)を与える
            rigid2D.velocity = new Vector3(0, jumpforce, 0);

        }

        // Force is added only while horizontal speed is below maxspeed, so one frame may overshoot
        // it slightly; with key 0 no force is added and the body keeps its momentum.
        speedx = Mathf.Abs(rigid2D.velocity.x);
        // The sign of the x scale mirrors the sprite to the facing direction.
        transform.localScale = new Vector3(0.35f * lookat, 0.4f, 1);
        if (speedx < this.maxspeed)
        {
            //keyに1をかけて左右で反転
            this.rigid2D.AddForce(transform.right * key * this.moveforce);
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {
            Attack();
        }

        attackInterval += Time.deltaTime;
        attackSpeed = PlayerSetthings.AttackSpeed();
        if (attackInterval > attackSpeed)
        {
            AttackButton.interactable = true;
        }
        else
        {
            AttackButton.interactable = false;
        }

        if (attacking == true)
        {

            // Fire, ice and thunder each spawn a short-lived effect parented to the player; any
            // other attribute spawns only the magic below.
            attribute = PlayerSetthings.MagicAttribute();
            if (attribute == "fire")
            {
                GameObject effect = Instantiate(attackPrefab[0]);//攻撃エフェクトの出現場所を制御
                effect.transform.position = transform.position + new Vector3(0, -0.5f, 0);
                effect.transform.parent = transform;
                Destroy(effect, 0.5f);

                float explode = PlayerSetthings.Explode();
                // A positive explode costs blood through GameManager.BloodDamage, which cannot
                // kill, and fires eight arrows, so firearrow needs eight entries.
                if (explode > 0)
                {
                    GameObject gm = GameObject.Find("GameManager");
                    float blood = PlayerSetthings.Blood();
                    gm.GetComponent<GameManager>().BloodDamage(blood);

                    for (int i = 0; i < 8; i++)
                    {
                        GameObject smag = Instantiate(firearrow[i], transform.position, Quaternion.identity);
                        Destroy(smag, 2.5f);
                    }
                }
            }
            else if (attribute == "ice")
            {
                GameObject effect = Instantiate(attackPrefab[1]);//攻撃エフェクトの出現場所を制御
                effect.transform.position = transform.position + new Vector3(0, -0.5f, 0);
                effect.transform.parent = transform;
                Destroy(effect, 0.5f);

            }
            else if (attribute == "thunder")
            {
                GameObject effect = Instantiate(attackPrefab[2]);//攻撃エフェクトの出現場所を制御
                effect.transform.position = transform.position + new Vector3(0, -0.5f, 0);
                effect.transform.parent = transform;
                Destroy(effect, 0.5f);
                float sparking = PlayerSetthings.Sparking();
                if (sparking > 0)
                {
                    GameObject blast = Instantiate(sparkingPrefab, transform.position, Quaternion.identity);
                    Destroy(blast, 0.5f);
                }

            }
            animator.SetTrigger("AttackTrigger");
            attacking = false;
            // The base shot always fires; maisu 2 adds magicPrefab[magicnumber + 1] when facing
            // right or + 2 otherwise, 3 adds both, and other values add none.
            GameObject magic = Instantiate(magicPrefab[magicnumber], transform.position, transform.rotation);
            Destroy(magic, 2.5f);
            int maisu = PlayerSetthings.Maisu();

            if (maisu == 2)
            {
                if (lookat == 1)
                {
                    GameObject wmagic = Instantiate(magicPrefab[magicnumber + 1], transform.position, transform.rotation);
                    Destroy(wmagic, 2.5f);
                }
                else
                {
                    GameObject wmagic = Instantiate(magicPrefab[magicnumber + 2], transform.position, transform.rotation);
                    Destroy(wmagic, 2.5f);
                }
            }
            else if (maisu == 3)
            {
                if (lookat == 1)
                {
                    GameObject wmagic = Instantiate(magicPrefab[magicnumber + 1], transform.position, transform.rotation);
                    Destroy(wmagic, 2.5f);
                    GameObject smagic = Instantiate(magicPrefab[magicnumber + 2], transform.position, transform.rotation);
                    Destroy(smagic, 2.5f);
                }
                else
                {
                    GameObject wmagic = Instantiate(magicPrefab[magicnumber + 2], transform.position, transform.rotation);
                    Destroy(wmagic, 2.5f);
                    GameObject smagic = Instantiate(magicPrefab[magicnumber + 1], transform.position, transform.rotation);
                    Destroy(smagic, 2.5f);
                }
            }

            // Resetting the interval disables the button until AttackSpeed seconds pass again.
            attackInterval = 0;
            Debug.Log("攻撃！");
        }
        else if (speedx > 0f)
        {
            animator.SetTrigger("WalkTrigger");
        }
        else
        {
            animator.SetTrigger("IdleTrigger");
        }
        transform.localScale = new Vector3(0.35f * lookat, 0.4f, 1);

        // Set by GameManager.TimeOver; the death animation is triggered once and the flag cleared.
        if (DeadFlag == true)
        {
            animator.SetTrigger("DeathTrigger");
            DeadFlag = false;
        }

    }
    /// <summary>
    /// Starts true; Jumping clears it and OnTriggerStay2D sets it again on contact with a block or
    /// an enemy.
    /// </summary>
    static bool canjump = true;
    static int lookat = 1;
    public static void MoveLeft()
    {
        key = -1;
        lookat = -1;
    }

    public static void MoveRight()
    {
        key = 1;
        lookat = 1;
    }


    public static void Stop()
    {
        key = 0;
    }

    public static void Attack()
    {
        attacking = true;
        Debug.Log("Attack");
    }


    public static void Jumping()
    {
        if (canjump)
        {
            canjump = false;
            jumped = true;
        }
    }
    public static int PLookat()
    {
        return lookat;
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "block" || other.tag == "Enemy")
        {
            canjump = true;
        }

    }
}

/*
 * Drives an enemy that picks a random movement mode every five seconds. It chases or drifts toward
 * the player, fires projectiles from attackPrefab[0] and teleports near the player through Born.
 * Update also runs three timers that it shares with the trigger handlers: the 0.05 s hit cooldown,
 * the freeze countdown and per-frame poison damage. OnTriggerEnter2D lowers hp according to the
 * tag of the entering collider and reads the skill values from PlayerSetthings at hit time. A
 * lethal hit awards exp through ScoreManager, spawns effects and destroys the object, while
 * OnTriggerStay2D damages the player through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathScythe : MonoBehaviour
{
    public int exp;
    public Canvas canvas;
    private Slider slider;
    /// <summary>
    /// Current health. Start copies it into the slider's maximum, and the trigger handler writes it
    /// back to the slider after every hit.
    /// </summary>
    public float hp;

    /// <summary>
    /// A gated hit clears damageinterval and sets damagecheck, and Update restores damageinterval
    /// 0.05 s later, so a second hit in that window is ignored. Thunder, chaining, sparking and
    /// icefield hits do not check it.
    /// </summary>
    private bool damagecheck;
    private float delta;

    private bool damageinterval = true;

    public GameObject HitF;
    public GameObject HitI;
    public GameObject HitT;
    public GameObject Killed;

    public float moveforcex;
    public float moveforcey;
    /// <summary>
    /// Horizontal step used by chase mode. It is held at 0 while frozen and restored from
    /// moveforcex when the freeze ends.
    /// </summary>
    private float nowspeedx;
    private float nowspeedy;
    /// <summary>
    /// While true, all movement modes are skipped, the animator is paused and no contact damage is
    /// dealt.
    /// </summary>
    private bool frozen;
    /// <summary>
    /// An ice hit with the icefield skill above zero overwrites this with that skill value.
    /// </summary>
    public float freezetime = 2;
    public float melttime;
    public Animator animator;
    GameObject player;
    /// <summary>
    /// Read once in Start, so an existing enemy keeps the value it saw when it spawned.
    /// </summary>
    float magicdamage;
    public float attackdamage;

    int direction;

    public GameObject embersPrefab;

    public GameObject icefieldPrefab;
    public GameObject poisonPrefab;
    /// <summary>
    /// Strength read at the last gated ice hit; once poisoned is set, Update drains poison/30 hp
    /// per frame.
    /// </summary>
    float poison;
    bool poisoned;
    public GameObject poisondeath;

    float attackdelta;
    float attackdelta2;
    public GameObject[] attackPrefab;

    /// <summary>
    /// Facing, -1 for left or +1 for right. It sets the sprite flip and the side on which
    /// projectiles spawn.
    /// </summary>
    int lookat;
    float actdelta;
    /// <summary>
    /// Mode 0 chases, 1 teleports via Born, 2 drifts left, 3 drifts right and 4 rises. The value -2
    /// idles after a teleport has started. The random pick yields only 0 to 2; modes 3 and 4 come
    /// from the position checks.
    /// </summary>
    int act;

    /// <summary>
    /// Counts random picks; on the fourth pick the enemy is placed 20 units right of the player.
    /// </summary>
    int reborn;

    // Start is called before the first frame update
    void Start()
    {
        attackdelta = 0f;
        nowspeedx = moveforcex;
        nowspeedy = moveforcey;
        // Needs a direct child of the canvas named "Slider"; if there are several, the last one
        // found is used.
        foreach(Transform child in canvas.transform)
        {
            if (child.name=="Slider")
            {
                slider = child.GetComponent<Slider>();
            }
        }
        slider.maxValue = hp;
        slider.value = hp;
        player = GameObject.FindGameObjectWithTag("Player");
        magicdamage = PlayerSetthings.MagicDamage();
        reborn = 0;
    }
    /// <summary>
    /// Places the enemy 5 or 6 units right of and 1 to 3 units above the player, because integer
    /// Random.Range excludes its upper bound. It then restores the 4x scale and plays the born
    /// animation. Act 1 calls it after 0.1 s through Invoke.
    /// </summary>
    void Born()
    {
        transform.position = player.transform.position + new Vector3(Random.Range(5,7),Random.Range(1,4),0);
        transform.localScale = new Vector3(4,4,1f);
        animator.SetTrigger("born");
    }
    // Update is called once per frame
    void Update()
    {
        // Nothing advances while time scale is zero, including the freeze and poison timers.
        if (Time.timeScale != 0)
        {
            // Any exception in the movement block is discarded, and the frame continues with the
            // cooldown, freeze and poison steps below.
            try{  
            actdelta += Time.deltaTime;
            if (actdelta > 5)
            {
              actdelta = 0;
              // Gives 0, 1 or 2 with equal odds.
              act = Random.Range(0,3);
              reborn++;
            }
            // reborn rises once per five-second pick, so after about 20 s the enemy is moved and
            // the count restarts.
            if(reborn > 3) 
            {
              reborn = 0;
              transform.position=player.transform.position +  new Vector3(20,0,0);
            }


            if (!frozen){
              // Chase mode moves toward the player every frame. Leftward steps use a third of
              // nowspeedx and rightward steps the full value, so with 0.09 the step is -0.03 or
              // +0.09.
              if (act == 0)
                {
                if(player.transform.position.x<transform.position.x)
                {
                lookat = -1;
                transform.Translate(nowspeedx * lookat/3, 0, 0);  //移動処理
                if (!frozen)
                {
                // Negating lookat flips the sprite toward the direction of travel, and the slider
                // gets the same sign on both axes.
                transform.localScale = new Vector3(4 * -lookat,4,1f);
                slider.transform.localScale=new Vector3(0.5f * -lookat,0.5f * -lookat,1);
                }
                }else{
                lookat = 1;
                transform.Translate(nowspeedx * lookat, 0, 0);  //移動処理
                if (!frozen)
                {
                transform.localScale = new Vector3(4 * -lookat,4,1f);
                slider.transform.localScale=new Vector3(0.5f * -lookat,0.5f * -lookat,1);
                }
                }
                attackdelta += Time.deltaTime;
                // Every 2 s of chasing, a projectile spawns half a unit ahead on the facing side
                // and is removed after 3 s.
                if (attackdelta > 2)
                {
                  GetComponent<AudioSource>().Play();
                    attackdelta = 0;
                    animator.SetTrigger("attack");
                    GameObject projectile=Instantiate(attackPrefab[0],transform.position + new Vector3(0.5f*lookat,-0.1f,0),Quaternion.identity);
                    Destroy(projectile,3f);
                }
              }
              // Setting act to -2 keeps the teleport from restarting every frame until the next
              // random pick.
              if (act == 1)
              {
                  animator.SetTrigger("born");
                  Invoke(nameof(Born),0.1f);
                  act = -2;

              }
              // Drift modes move 0.05 units per frame, independent of nowspeedx.
              if (act == 2)
              {
                  lookat = -1;
                  transform.position += new Vector3(0.05f*lookat,0,0);
                  transform.localScale = new Vector3(4 * -lookat,4,1f);
                  slider.transform.localScale=new Vector3(0.5f * -lookat,0.5f * -lookat,1);
              }
              if (act == 3)
              {
                  lookat = 1;
                  transform.position += new Vector3(0.05f*lookat,0,0);
                  transform.localScale = new Vector3(4 * -lookat,4,1f);
                  slider.transform.localScale=new Vector3(0.5f * -lookat,0.5f * -lookat,1);
              }
              if (act == 4)
              {
                  transform.position += new Vector3(0,0.2f,0);
              }
            
            }
            // These bounds checks run even while frozen and override the random pick. Falling
            // below -4 starts rising, and going above 4 teleports the enemy back near the player.
            if(transform.position.y < -4)
            {
                act = 4;
            }
            if(transform.position.y > 4)
            {
                act = 1;
            }
            // More than 7 units right of the player forces a walk left and an attack timer; the
            // sound plays while this holds.
            if(transform.position.x - player.transform.position.x >7)
            {
                act = 2;
                  if (!GetComponent<AudioSource>().isPlaying)
                      GetComponent<AudioSource>().Play();
                attackdelta += Time.deltaTime;
                if (attackdelta > 2)
                {
                  GetComponent<AudioSource>().Play();
                    attackdelta = 0;
                    animator.SetTrigger("attack");
                    GameObject projectile=Instantiate(attackPrefab[0],transform.position + new Vector3(0.5f*lookat,-0.1f,0),Quaternion.identity);
                    Destroy(projectile,3f);
                }
            }
            // This is the mirror of the previous check: more than 7 units left of the player
            // forces a drift right, with the same sound and attack timer.
            if(player.transform.position.x - transform.position.x >7)
            {
                act = 3;
                  if (!GetComponent<AudioSource>().isPlaying)
                      GetComponent<AudioSource>().Play();
                attackdelta += Time.deltaTime;
                if (attackdelta > 2)
                {
                  GetComponent<AudioSource>().Play();
                    attackdelta = 0;
                    animator.SetTrigger("attack");
                    GameObject projectile=Instantiate(attackPrefab[0],transform.position + new Vector3(0.5f*lookat,-0.1f,0),Quaternion.identity);
                    Destroy(projectile,3f);
                }
            }
            }catch{}
            if (damagecheck)
            {
                delta += Time.deltaTime;
                if(delta > 0.05f){
                  delta = 0f;
                  damagecheck = false;
                  damageinterval = true;
                }
            }

            // While frozen, speed and animation are held at zero. Once melttime passes freezetime
            // (2 s by default), the tint, speed and animator are restored.
            if (frozen)
            {
                melttime += Time.deltaTime;
                if(melttime > freezetime)
                {
                    melttime = 0;
                    frozen = false;
                    GetComponent<SpriteRenderer>().color=new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    nowspeedx = moveforcex;
                    nowspeedy = moveforcey;
                    animator.speed = 1;
                }else{
                    nowspeedx = 0;
                    nowspeedy = 0;
                    animator.speed = 0;
                }
            }
            // Poison 15 removes 0.5 hp per frame. The hp > 0 test stops the drain once health is
            // gone.
            if(poisoned && hp > 0)
            {
                hp -= poison/30;
                slider.value = hp;
                if (hp <= 0)
                {
                  ScoreManager.KillScore(exp);
                  GameObject poi=Instantiate(poisondeath);
                  poi.transform.position=transform.position;
                  SoundManager.Damage();
                  Destroy(gameObject);

                }
            }
        }
    }
    /// <summary>
    /// A collider has one tag, so at most one branch runs. Each lethal branch awards exp, spawns
    /// the matching hit effect and Killed, and destroys this object.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Destroy takes effect at the end of the frame. Without this return, a second collider in
        // the same frame could kill the enemy again and award exp twice.
        if (hp <= 0) return;
        if (other.tag == "fire")
        {
          if (damageinterval)
          {
            // One ember spawns per started unit of the Embers value, so 2.5 gives three (i = 0, 1,
            // 2). Each ember is pushed 30 to 299 upward and -200 to 199 sideways.
            float embers = PlayerSetthings.Embers();
            if(embers > 0)
            {
              for(float i=0f;i<embers;i++)
              {
                var instantiated_embers=Instantiate(embersPrefab,transform.position,Quaternion.identity);
                instantiated_embers.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(30,300));  //移動の向きy方向を定義する
                instantiated_embers.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-200,200));  //移動の向きx方向を定義する
                Destroy(instantiated_embers,3f);
              }
            }
            animator.SetTrigger("damaged");
            // For example, a magicdamage of 30 removes 20 hp.
            hp -= magicdamage/1.5f;
            damageinterval = false;
            damagecheck=true;
            Destroy(other.gameObject);
            if(hp<= 0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Fire();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
          }
            
        }
        if (other.tag == "embers")
        {
          if (damageinterval)
          {
            Debug.Log("embershit");
            float embers = PlayerSetthings.Embers();
            animator.SetTrigger("damaged");
            // An ember hit deals the Embers skill value divided by 1.5, not magic damage.
            hp -= embers/1.5f;
            damageinterval = false;
            damagecheck=true;
            Destroy(other.gameObject);
            if(hp<=0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Fire();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
          }
            
        }

        if (other.tag == "fireexplosion")
        {
          if (damageinterval)
          {
            float explode = PlayerSetthings.Explode();
            animator.SetTrigger("damaged");
            hp -= explode / 1.5f;
            damageinterval = false;
            damagecheck = true;
            if(hp<=0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Fire();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitF);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
            Destroy(other.gameObject);
          }
            
        }
        if (other.tag == "ice")
        {
          if (damageinterval)
          {
          // Poison is re-read on every gated ice hit, so the drain in Update uses the latest
          // value.
          poison = PlayerSetthings.Poison();
          // Poison attaches only once; later ice hits do not stack it.
          if (poison > 0 && !poisoned)
          {
            GameObject poi=Instantiate(poisonPrefab,transform.position,Quaternion.identity);
            // Parenting keeps the poison effect on the enemy as it moves.
            poi.transform.parent=transform;
            poisoned = true;
          }
          float luck = PlayerSetthings.Luck();
          float icebreak = PlayerSetthings.Icebreak();
          float icefield = PlayerSetthings.Icefield();
          if (icefield > 0)
          {
            Instantiate(icefieldPrefab,transform.position,Quaternion.identity);
            freezetime = icefield;
          }
          // The shatter roll uses the frozen state from before this hit. With icebreak + luck =
          // 60, a draw from 20 to 199 kills on 40 of its 180 values. Setting hp to 0 lets the
          // damage step below take the death path.
          if (frozen && icebreak > 0)
          {
            int crush=Random.Range(20,200);
            if(icebreak + luck > crush)
            {
              hp = 0;
            }
          }
          // The freeze succeeds when the integer draw from 10 to 99 is below the sum. A sum of 30
          // succeeds on 10 to 29, which is 20 of 90 draws.
          float icechance=Random.Range(10,100);
          if(icechance<icebreak + icefield + luck)
          {
            frozen = true;
            GetComponent<SpriteRenderer>().color=new Color(0, 0.8f, 1, 1.0f);
            SoundManager.Freeze();
          }
          animator.SetTrigger("damaged");
          hp -= magicdamage/1.5f;
          damageinterval = false;
          damagecheck=true;
          Destroy(other.gameObject);
          if(hp<=0)
          {
            ScoreManager.KillScore(exp);
            GameObject hf=Instantiate(HitI);
            hf.transform.localScale=new Vector3(3,3,1);
            hf.transform.position=transform.position;
            GameObject killed=Instantiate(Killed);
            killed.transform.position=transform.position;
            SoundManager.Ice();
            Destroy(gameObject);
          }else{
            GameObject hf=Instantiate(HitI);
            hf.transform.localScale=new Vector3(3,3,1);
            hf.transform.position=transform.position;
            SoundManager.Damage();
          }
          }
          
        }
        // Ice fields deal no damage, ignore the cooldown and leave freezetime unchanged. Each
        // entry rolls a draw from 20 to 99 against icefield + luck.
        if (other.tag == "icefield")
        {
          float icefield = PlayerSetthings.Icefield();
          float icechance=Random.Range(20,100);
          float myluck = PlayerSetthings.Luck();
          if(icechance<icefield + myluck)
          {
            frozen = true;
            GetComponent<SpriteRenderer>().color=new Color(0, 0.8f, 1, 1.0f);
            SoundManager.Freeze();
          }
        }
        // Thunder ignores the cooldown, and the bolt is not destroyed here. Any Chaining skill
        // starts a chain at this position.
        if (other.tag == "thunder")
        {
            float chaining = PlayerSetthings.Chaining();
            if (chaining > 0)
            {
              PlayerSetthings.MakeChain(transform.position);
            }
            animator.SetTrigger("damaged");
            hp -= magicdamage / 1.5f;
            damageinterval = false;
            damagecheck = true;
            if(hp <= 0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Thunder();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
        }
        if (other.tag == "chaining")
        {
            // A chain hit deals Chaining/1.5, ignores the cooldown and spreads further only when
            // Chaining exceeds 7.
            float chaining = PlayerSetthings.Chaining();
            if (chaining > 7)
            {
              PlayerSetthings.MakeChain(transform.position);
            }
            animator.SetTrigger("damaged");
            hp -= chaining / 1.5f;
            damageinterval = false;
            damagecheck = true;
            if(hp <= 0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Thunder();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
        }
        // Second-tier chain hits respect the cooldown and never start another chain.
        if (other.tag == "chaining2")
        {
          if (damageinterval)
          {
            float chaining = PlayerSetthings.Chaining();
            animator.SetTrigger("damaged");
            hp -= chaining / 1.5f;
            damageinterval = false;
            damagecheck = true;
            if(hp <= 0)
            {
              ScoreManager.KillScore(exp);
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              GameObject killed=Instantiate(Killed);
              killed.transform.position=transform.position;
              SoundManager.Thunder();
              Destroy(gameObject);
            }else{
              GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
              SoundManager.Damage();
            }
          }
            
        }
        if (other.tag == "sparking")
        {
            float sparking = PlayerSetthings.Sparking();
            animator.SetTrigger("damaged");
            // Takes a share of the current hp: sparking 100 removes 10%, so 200 hp becomes 180.
            hp -= hp*sparking/1000;
            GameObject hf=Instantiate(HitT);
              hf.transform.localScale=new Vector3(3,3,1);
              hf.transform.position=transform.position;
            SoundManager.Spark();
        }
          // Runs after every branch, so the bar matches hp.
          slider.value = hp;
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")  //プレイヤーに衝突したとき
        {
          // Each overlapping physics step first rolls scapegoat. An integer from 20 to 99 below
          // scapegoat + luck calls ScapeGoat and skips the damage.
          float scapegoat = PlayerSetthings.Scapegoat();
          if (scapegoat > 0)
          {
            float chance=Random.Range(20,100);
            float myluck = PlayerSetthings.Luck();
            if (chance < scapegoat + myluck)
            {
                GameObject manager = GameObject.Find("GameManager");
                manager.GetComponent<GameManager>().ScapeGoat(transform.position);
                return;
            }
          }
          // A frozen enemy deals no contact damage. The direction is -1 when the player is left of
          // the enemy and +1 otherwise.
          if(!frozen){
            player = GameObject.FindWithTag("Player");
            if(player.transform.position.x < transform.position.x)  //向きを決める
            {
              direction = -1; 
            }else{
              direction = 1;
            }
            GameObject manager = GameObject.Find("GameManager");
            float lucky = PlayerSetthings.Luck();
            float damage = attackdamage;
            // Cuts this contact's damage by 20%, for example from 10 to 8.
            if (lucky > Random.Range(20,100))
              {damage *= 0.8f;}
            manager.GetComponent<GameManager>().DecreaseHp(damage, direction);  //プレイヤーを攻撃するメソッド呼び出し
          }
        }

    }
}

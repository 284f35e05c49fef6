/*
 * Flies horizontally at 0.2 units per frame toward the side the player was on at spawn. On contact
 * it hurts the player through GameManager unless the scapegoat roll succeeds. The first fire, ice
 * or thunder spell it meets destroys it, along with the spell.
 */
using UnityEngine;

public class DeathscytheAttack : MonoBehaviour
{
    int direction;
    public float attackdamage;
    GameObject player;
    /// <summary>
    /// Set once in Start, so the projectile keeps flying the same way if the player passes it.
    /// </summary>
    float lookat;
    Vector3 position;
    float hp;
    // Start is called before the first frame update
    void Start()
    {
        // Movement accumulates in this field and is written to the transform each frame, which
        // overwrites any other change to the transform's position.
        position = transform.position;
        player = GameObject.FindWithTag("Player");
      hp = 1;
      // If no Player-tagged object exists, the comparison throws and the projectile flies left.
      try
        {
          if(transform.position.x < player.transform.position.x)
          {
              lookat=1;
          }
          else
          {
              lookat=-1;
          }
      }
      catch
      {
          lookat=-1;
      }
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0)
        {
            position += new Vector3(lookat/5 ,0,0);
            transform.position=position;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")  //プレイヤーに衝突したとき
        {
            GameObject gamemanager = GameObject.Find("GameManager");
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // This roll ignores luck: a scapegoat of 25 succeeds on 25 of the 100 integer
                // draws.
                float chance=Random.Range(0,100);
                if (chance < scapegoat)
                {
                    gamemanager = GameObject.Find("GameManager");
                    gamemanager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }
            if(player.transform.position.x < transform.position.x)  //向きを決める
            {
              direction = -1; 
            }else{
              direction = 1;
            }
            float luck = PlayerSetthings.Luck();
            float damage = attackdamage;
            // The luck reduction applies to this hit only.
            if(luck > Random.Range(10,100)) {damage *= 0.8f;};
            gamemanager.GetComponent<GameManager>().DecreaseHp(damage, direction);  //プレイヤーを攻撃するメソッド呼び出し
        }
        if (other.tag == "fire")
        {
          // Because hp starts at 1, the first spell destroys the projectile.
          hp--;
          SoundManager.Damage();
          Destroy(other.gameObject);
          if (hp <= 0)
          {
            Destroy(other.gameObject);
            Destroy(gameObject);
          }
        }
        if (other.tag == "ice")
        {
          hp--;
          SoundManager.Damage();
          Destroy(other.gameObject);
          if (hp <= 0)
          {
            Destroy(other.gameObject);
            Destroy(gameObject);
          }
        }
        if (other.tag == "thunder")
        {
          hp--;
          SoundManager.Damage();
          Destroy(other.gameObject);
          if (hp <= 0)
          {
            Destroy(other.gameObject);
            Destroy(gameObject);
          }
        }
    }
}

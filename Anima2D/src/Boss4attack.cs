/*
 * Deals contact damage from a boss attack object. On each physics step that the player overlaps
 * it, a scapegoat roll may skip the damage; otherwise attackdamage, sometimes cut by luck, goes to
 * GameManager with a push direction.
 */
using UnityEngine;

public class Boss4attack : MonoBehaviour
{
    GameObject gamemanager;
    float luck;
    GameObject player;
    public float attackdamage = 0;
    int direction;
    // Start is called before the first frame update
    void Start()
    {
        gamemanager = GameObject.Find("GameManager");  
        luck = PlayerSetthings.Luck();
        player = GameObject.FindGameObjectWithTag("Player");
        // Int Random.Range(-1, 1) yields -1 or 0, and every damaging contact overwrites it.
        direction = Random.Range(-1, 1);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapepow = PlayerSetthings.Scapegoat();
            if (scapepow > 0)
            {
                float sekai = Random.Range(0, 100);
                // luck is refreshed only when scapegoat power is positive; otherwise the damage
                // roll uses the value read in Start.
                luck = PlayerSetthings.Luck();
                if (sekai < scapepow + luck)
                {
                    gamemanager.GetComponent<GameManager>().ScapeGoat(this.transform.position);
                    return;
                }
            }
            // If the player reference cannot be read, the catch falls back to a direction of 1.
            try
            {
                if (player.transform.position.x < transform.position.x)
                {
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }
            }
            catch {
                direction = 1;
            }
            
            float damage = attackdamage;
            if (luck > Random.Range(0, 10))
            {
                damage *= 0.8f;
            }

            gamemanager.GetComponent<GameManager>().DecreaseHp(damage, direction);
        }
    }
}

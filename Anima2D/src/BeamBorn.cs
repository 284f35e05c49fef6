/*
 * On touching the player, either lets the scapegoat roll cancel the hit or passes attackdamage to
 * GameManager.DecreaseHp with a push direction. Luck, the player and the GameManager are looked up
 * once in Start.
 */
using UnityEngine;

public class BeamBorn : MonoBehaviour
{
    GameObject player;
    GameObject gamemanager;
    float luck;

    public float attackdamage;
    int direction;

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        luck = PlayerSetthings.Luck();
        gamemanager = GameObject.Find("GameManager");
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The int overload returns 0 to 99, so scapegoat 10 plus luck 5 cancels the hit
                // when the roll is 0 to 14, a 15% chance.
                float chance = UnityEngine.Random.Range(0, 100); ;
                if (chance < (scapegoat + luck))
                {
                    gamemanager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }

            // The direction is -1 when the player is left of this object and 1 otherwise,
            // including when both have the same x.
            if (player.transform.position.x < transform.position.x)
            {
                direction = -1;
            }
            else
            {
                direction = 1;
            }

            float damage = attackdamage;
            // The roll is 0 to 9, so luck 3 gives a 30% chance of the 20% cut; luck 10 or more
            // always gets it.
            if (luck > UnityEngine.Random.Range(0, 10))
            {
                // The reduction applies to this hit only.
                damage *= 0.8f;
            }

            gamemanager.GetComponent<GameManager>().DecreaseHp(damage, direction);
        }

    }
}

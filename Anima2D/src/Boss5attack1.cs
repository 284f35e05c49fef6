/*
 * Homing projectile that re-aims every frame at the object found by name in Start. While it
 * overlaps a Player-tagged collider, it reports contact damage to GameManager.
 */
using UnityEngine;


public class Boss5attack1 : MonoBehaviour
{
    GameObject player;
    Vector3 dis;
    GameObject gamemanager;
    public float attackdamage;
    int direction;
    float luck;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Arisa");
        gamemanager = GameObject.Find("GameManager");
        try
        {
            dis = (player.transform.position - transform.position).normalized;
        }
        catch
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            dis = (player.transform.position - transform.position).normalized;
        }
        catch
        {

        }
        // A unit vector over 3 is 0.33 units per frame, about 20 units a second at 60 fps; when
        // the lookup throws, the last direction is kept.
        transform.position += dis / 3;
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (player.transform.position.x < transform.position.x)
            {
                direction = -1;
            }
            else
            {
                direction = 1;
            }
            luck = PlayerSetthings.Luck();
            float damage = attackdamage;
            // Roll 0 to 9, so luck 4 applies the cut on 40% of physics steps, and damage repeats
            // every step of overlap.
            if (luck > Random.Range(0, 10))
            {
                // A lucky roll cuts this contact's damage by 20%.
                damage *= 0.8f;
            }
            gamemanager.GetComponent<GameManager>().DecreaseHp(damage, direction);
        }
    }
}

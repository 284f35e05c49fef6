/*
 * Destroys itself on touching any collider tagged "block". While it overlaps the player, it either
 * lets the scapegoat roll cancel the hit or passes attackdamage to GameManager.DecreaseHp. The
 * GameManager and luck are looked up again on every contact instead of being kept from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy3attack : MonoBehaviour
{
    GameObject player;
    Vector3 dis;
    int direction;
    GameObject gamemanager;
    float luck;

    public float attackdamage;
    public float speed;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "block")
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// As a coroutine, Start finds the player at once and then waits one frame; nothing runs after
    /// the yield.
    /// </summary>
    IEnumerator Start()
    {
        player = GameObject.FindWithTag("Player");
        yield return null;
    }

    void Update()
    {

    }

    /// <summary>
    /// OnTriggerStay2D runs on every physics step while the colliders overlap, so the scapegoat
    /// roll and the damage repeat for as long as the player stays in contact.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            float scapegoat = PlayerSetthings.Scapegoat();
            if (scapegoat > 0)
            {
                // The int overload returns 0 to 99, so scapegoat=10 with luck=5 gives a 15% save.
                float rand = UnityEngine.Random.Range(0, 100);
                luck = PlayerSetthings.Luck();
                if (rand < (scapegoat + luck))
                {
                    gamemanager = GameObject.Find("GameManager");
                    gamemanager.GetComponent<GameManager>().ScapeGoat(transform.position);
                    return;
                }
            }

            // The player is pushed away from this object: -1 when the player is to its left, and 1
            // otherwise.
            if (player.transform.position.x < transform.position.x)
            {
                direction = -1;
            }
            else
            {
                direction = 1;
            }
            gamemanager = GameObject.Find("GameManager");
            luck = PlayerSetthings.Luck();
            float damage = attackdamage;
            if (luck > UnityEngine.Random.Range(0, 10))
            {
                // Only this touch is cut: 10 becomes 8, and the next touch starts from 10 again.
                damage *= 0.8f;
            }
            gamemanager.GetComponent<GameManager>().DecreaseHp(damage, direction);
        }

    }
}

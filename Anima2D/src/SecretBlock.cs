/*
 * Tints the block dark red when the player enters its trigger; nothing here sets the color back.
 */
using UnityEngine;

public class SecretBlock : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.2f, 0.2f, 1f);
        }
    }
}

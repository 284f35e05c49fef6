/*
 * Replaces this object with a candleprefab instance at the same position when a trigger collider
 * tagged fire, ice or thunder enters it. All three tags have the same effect.
 */
using UnityEngine;

public class Candle1 : MonoBehaviour
{
    public GameObject candleprefab;
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "fire")
        {
            Instantiate(candleprefab,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
        if (other.tag == "ice")
        {
            Instantiate(candleprefab,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
        if (other.tag == "thunder")
        {
            Instantiate(candleprefab,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
    }
}

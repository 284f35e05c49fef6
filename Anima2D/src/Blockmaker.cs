/*
 * Once more than 1.5 seconds have built up, spawns a random prefab from block 20 to 24 units ahead
 * of the player and 2 to 4 units above, then resets the timer.
 */
using UnityEngine;

public class Blockmaker : MonoBehaviour
{
    public GameObject[] block;

    float delta;
    GameObject player;

    void Start()
    {
        delta = 0f;
        player = GameObject.FindWithTag("Player");
    }

    void Update()
    {
        delta += Time.deltaTime;

        if (delta > 1.5)
        {
            // The array needs at least one prefab, or the index lookup fails.
            int a = Random.Range(0, block.Length);
            Instantiate(block[a], player.transform.position + new Vector3(Random.Range(20, 25), Random.Range(2, 5), 0), Quaternion.identity);
            delta = 0f;
        }
    }
}

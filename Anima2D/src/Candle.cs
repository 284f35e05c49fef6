using UnityEngine;

/// <summary>
/// Lit candle that burns out: after 20 seconds it swaps itself for the unlit prefab at the same
/// position.
/// </summary>
public class Candle : MonoBehaviour
{
    float delta;
    public GameObject candlenonfire;
    // Start is called before the first frame update
    void Start()
    {
        delta = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // Accumulates real frame time, so a paused game with timeScale 0 also stops the burn
        // timer.
        delta += Time.deltaTime;
        if(delta > 20)
        {
            Instantiate(candlenonfire,transform.position,Quaternion.identity);  //出現
            Destroy(gameObject);
        }
    }
}

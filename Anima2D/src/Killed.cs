/*
 * Rolls once, when spawned, for a drop: a 0 to 99 roll above 98 (only 99, a 1% chance) triggers a
 * 0 to 2 dice roll that picks one of the three portion prefabs with equal odds.
 */
using UnityEngine;

public class Killed : MonoBehaviour
{

    private float delta;
    public GameObject portion;
    public GameObject portion2;
    public GameObject portion3;
    // Use this for initialization
    void Start()
    {

      int rand=  Random.Range(0,100);
        if (rand>98)
        {
            int dice = Random.Range(0, 3);
            if (dice == 0)
            {
                Instantiate(portion, transform.position, Quaternion.identity);
            }
            if (dice == 1)
            {
                Instantiate(portion2, transform.position, Quaternion.identity);
            }
            if (dice == 2)
            {
                Instantiate(portion3, transform.position, Quaternion.identity);
            }
        }

    }


}

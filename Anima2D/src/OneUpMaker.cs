/*
 * A one-time pickup trigger. When the player enters, it shows a brief MakePrefab effect and drops
 * an apple (dice 0 of 0..2, 1 in 3) or PortionPrefab (2 in 3) at a point chosen in Start, then
 * destroys itself.
 */
using UnityEngine;

public class OneUpMaker : MonoBehaviour
{



    public GameObject PortionPrefab;
    public GameObject MakePrefab;
    public GameObject apple;

    private Vector3 makeposition;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range is used, so the drop point is 3 or 4 units right of this object and
        // 2 or 3 units up.
        makeposition = transform.position + new Vector3(Random.Range(3,5), Random.Range(2,4), 0);
    }

    
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            GameObject make = Instantiate(MakePrefab, makeposition, Quaternion.identity);
            Destroy(make, 0.2f);
            int dice = Random.Range(0, 3);
            if (dice == 0)
            {
                GameObject appled = Instantiate(apple, makeposition, Quaternion.identity);
                // Dropped items are destroyed after 5 s.
                Destroy(appled, 5);
            }
            else
            {
                GameObject port = Instantiate(PortionPrefab, makeposition, Quaternion.identity);
                Destroy(port, 5);
            }
            
            Destroy(this.gameObject);
        }
    }
}

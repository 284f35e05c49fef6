/*
 * Moves a platform through a 20 s cycle of four 5 s phases using its Rigidbody2D: still, right at
 * 2 units/s, still, left at 2 units/s, then repeats.
 */
using UnityEngine;

public class Moveground : MonoBehaviour
{
    public Rigidbody2D rigid;
    private float delta;
    private int patern;
    // Start is called before the first frame update
    void Start()
    {
        delta = 0;
        patern = 0;
    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if (delta > 5)
        {
            delta = 0;
            patern++;
            if (patern > 3)
            {
                patern = 0;
            }
        }

        // Velocity is set again every frame along the object's own right axis, so rotating the
        // platform changes the direction it travels.
        if (patern == 0)
        {
            rigid.velocity = this.transform.right * 0;
        }
        if (patern == 1)
        {
            rigid.velocity = this.transform.right * 2;
        }
        if (patern == 2)
        {
            rigid.velocity = this.transform.right * 0;
        }
        if (patern == 3)
        {
            rigid.velocity = this.transform.right * -2;
        }

    }
}

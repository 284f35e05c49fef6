/*
 * Pulses the sprite's alpha between about 0 and 1, taking two seconds each way; key flips sign
 * whenever delta leaves 0..1, which reverses the fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewRecord : MonoBehaviour
{
    private float delta;
    private int key = 1;

    // Update is called once per frame
    void Update()
    {
        if (delta > 1 || delta < 0)
        {
            key = key * (-1);
        }

        if (key == 1)
        {
            delta += Time.deltaTime / 2;
        }
        else
        {
            delta -= Time.deltaTime / 2;
        }

        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, delta);
    }
}

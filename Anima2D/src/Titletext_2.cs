/*
 * Animates the title screen. The sprite's red and blue values drift randomly each frame, and the
 * background keeps spinning. The first click plays a sound and moves the menu panel to the origin
 * two seconds later.
 */
using UnityEngine;

public class Titletext_2: MonoBehaviour
{
    bool touched = false;
    float red = 0.6f;
    float touchdelta;
    float green;
    float blue = 0.8f;
    float alpha = 0.4f;
    float delta;
    public GameObject bg;
    public GameObject menupanel;
    string attribute;

    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!touched && Input.GetMouseButtonDown(0))
        {
            touched = true;
            GetComponent<AudioSource>().Play();
        }
        if (touched)
        {
            touchdelta += Time.deltaTime;
            // touched is never reset, so after the first click the panel is moved back to the
            // origin every two seconds.
            if (touchdelta > 2.0f)
            {
                touchdelta = 0;
                menupanel.transform.position = new Vector3(0,0,0);
            }
        }
        red += Random.Range(-0.005f, 0.005f);
        blue += Random.Range(-0.01f, 0.01f);
        // Values outside 0 to 1 snap to 1.0 instead of being clamped; for example, red drifting to
        // 1.003 becomes 1.0. Green stays 0 because it is never set.
        if (red < 0.0f || red > 1.0f)
        {
            red = 1.0f;
        }
        if (blue < 0.0f || blue > 1.0f)
        {
            blue = 1.0f;
        }
        GetComponent<SpriteRenderer>().color = new Color(red, green, blue, alpha);
        // delta is the rotation applied each frame, in degrees, so the spin slowly speeds up.
        // After 10 seconds it is 0.02 degrees per frame.
        delta += Time.deltaTime/500;
        if(delta > 360)
        {
            delta = 0;
        }
        bg.transform.Rotate(0, 0, delta);
        //　ボタンを押して２秒後に
        //　ポジションを０，０に
    }
}

/*
 * Fades the sprite slightly every frame. When the player touches it, it adds one to NOW_ZANKI,
 * saves it, plays its sound and refreshes the status on PlayerSetthings. It then moves 10 units to
 * the right and is destroyed one second later.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
    Rigidbody2D rigid2d;
    float delta;
    GameObject ps;

    void Start()
    {
        ps = GameObject.Find("PlayerSetthings");
        rigid2d = GetComponent<Rigidbody2D>();
        delta = 1;
    }

    void Update()
    {
        // The alpha shrinks by a fixed factor per frame rather than per second, so the fade
        // depends on frame rate; after 100 frames it is about 0.61.
        delta *= 0.995f;
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, delta);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            int zanki = PlayerSetthings.NowZanki();
            zanki++;
            PlayerPrefs.SetInt("NOW_ZANKI", zanki);
            PlayerPrefs.Save();
            this.GetComponent<AudioSource>().Play();
            ps.GetComponent<PlayerSetthings>().StatusUpdate();
            // The object is moved aside and destroyed later rather than at once, because
            // destroying it now would cut off the sound that was just started.
            this.transform.position += new Vector3(10f, 0f, 0f);
            Invoke("Destroy", 1f);
        }
    }

    void Destroy()
    {
        Destroy(this.gameObject);

    }
}

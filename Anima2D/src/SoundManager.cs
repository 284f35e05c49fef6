/*
 * Plays sound effects that other scripts request through static methods. Each method only sets a
 * flag, and Update plays each flagged clip once and then clears the flag. The nine sources are
 * taken from this object's AudioSource components by index, which replaces any inspector
 * assignments. Each element kill plays the normal kill clip along with its own clip.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource damage;
    public AudioSource normalkill;
    public AudioSource firekill;
    public AudioSource icekill;
    public AudioSource thunderkill;
    public AudioSource damaged;
    public AudioSource freeze;
    public AudioSource sparking;
    public AudioSource heal;
    /// <summary>
    /// Requests are booleans, not counts. Three Damage calls in one frame still play the clip once,
    /// and whichever instance updates first clears the flag.
    /// </summary>
    private static bool damagecount = false;
    private static bool normalcount = false;
    private static bool firecount = false;
    private static bool icecount = false;
    private static bool thundercount = false;
    private static bool damagedcount = false;
    private static bool freezecount = false;
    private static bool sparkingcount = false;
    private static bool healcount = false;

    public static void Damage()
    {
        damagecount = true;
    }

    public static void Normal()
    {
        normalcount = true;
    }

    public static void Fire()
    {
        firecount = true;
    }

    public static void Ice()
    {
        icecount = true;
    }

    public static void Thunder()
    {
        thundercount = true;
    }

    public static void Damaged()
    {
        damagedcount = true;
    }

    public static void Freeze()
    {
        freezecount = true;
    }

    public static void Spark()
    {
        sparkingcount = true;
    }

    public static void Heal()
    {
        healcount = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The component order decides which role each source gets. With fewer than nine
        // AudioSource components, the indexing below throws IndexOutOfRangeException.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        damage = audioSources[0];
        normalkill = audioSources[1];
        firekill = audioSources[2];
        icekill = audioSources[3];
        thunderkill = audioSources[4];
        damaged = audioSources[5];
        freeze = audioSources[6];
        sparking = audioSources[7];
        heal = audioSources[8];
    }

    // Update is called once per frame
    void Update()
    {
        if (damagecount)
        {
            // PlayOneShot lets sounds that repeat in later frames overlap instead of restarting
            // the source.
            damage.PlayOneShot(damage.clip);
            damagecount = false;
        }
        if (normalcount)
        {
            normalkill.PlayOneShot(normalkill.clip);
            normalcount = false;
        }
        // The normal kill sound is layered under the fire clip. If Normal and Fire are both
        // requested in one frame, the normal clip plays twice.
        if (firecount)
        {
            normalkill.PlayOneShot(normalkill.clip);
            firekill.PlayOneShot(firekill.clip);
            firecount = false;
        }
        if (icecount)
        {
            normalkill.PlayOneShot(normalkill.clip);
            icekill.PlayOneShot(icekill.clip);
            icecount = false;
        }
        if (thundercount)
        {
            normalkill.PlayOneShot(normalkill.clip);
            thunderkill.PlayOneShot(thunderkill.clip);
            thundercount = false;
        }
        if (damagedcount)
        {
            damaged.PlayOneShot(damaged.clip);
            damagedcount = false;
        }
        if (freezecount)
        {
            freeze.PlayOneShot(freeze.clip);
            freezecount = false;
        }
        if (sparkingcount)
        {
            sparking.PlayOneShot(sparking.clip);
            sparkingcount = false;
        }
        if (healcount)
        {
            heal.PlayOneShot(heal.clip);
            healcount = false;
        }
    }
}

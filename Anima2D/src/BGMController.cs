/*
 * Plays one-shot music cues on request from anywhere. The static DeathBGM and Boss1killed only set
 * flags. On its next Update the live instance stops the main track, plays the matching clip and
 * clears the flag so the cue fires once.
 */
using UnityEngine;

public class BGMController : MonoBehaviour
{
    AudioSource[] audiosources;
    AudioSource bgm0;
    AudioSource death;
    AudioSource boss1kill;

    static bool isdead;
    static bool boss1killed;

    // Start is called before the first frame update
    void Start()
    {
        // Requires at least three AudioSource components on this object, in this order: main
        // track, death cue, boss-kill cue.
        audiosources = GetComponents<AudioSource>();
        bgm0 = audiosources[0];
        death = audiosources[1];
        boss1kill = audiosources[2];

        isdead = false;
        boss1killed = false;
    }


    // Update is called once per frame
    void Update()
    {
        if(isdead == true)
        {
            isdead = false;
            bgm0.Stop();
            death.Play();
        }

        if(boss1killed == true)
        {
            boss1killed = false;
            bgm0.Stop();
            boss1kill.Play();
        }
    }

    public static void DeathBGM()
    {
        isdead = true;
    }

    public static void Boss1killed()
    {
        boss1killed = true;
    }

}

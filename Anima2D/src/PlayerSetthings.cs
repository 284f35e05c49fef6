/*
 * Loads the player's stats from PlayerPrefs into static fields in Awake, and again whenever
 * StatusUpdate is called, and serves them through static getters so other scripts can read them
 * without holding a reference. Two getters adjust values: the fire attribute multiplies magic
 * damage by 1.5 at load time, and Embers doubles its stored value. MakeChain only records a
 * position and a flag. The next Update of an instance turns that request into one to three
 * short-lived ChainPrefab objects, so an active instance must exist for chains to appear.
 */
using UnityEngine;


public class PlayerSetthings : MonoBehaviour
{
    /// <summary>
    /// Static fields are shared by every instance and by the static getters. They keep their last
    /// loaded values until Awake or StatusUpdate reads them again.
    /// </summary>
    static float playerHP = 0;
    static float magicdamage;
    static string attribute;
    static float attackSpeed;
    static float moveSpeed;
    static int zanki;
    static int nowzanki;
    static float luck;
    static int maisu;
    static float embers;
    static float explode;
    static float blood;
    static float gain;
    static float poison;
    static float icebreak;
    static float icefield;
    static float chaining;
    static float thunderline;
    /// <summary>
    /// Set in the inspector and used only by Update, so it is the one per-instance field the chain
    /// effect depends on.
    /// </summary>
    public GameObject ChainPrefab;
    /// <summary>
    /// Together with chainposition this forms a one-shot request: MakeChain sets it and Update
    /// consumes and clears it.
    /// </summary>
    static bool chained;
    static Vector3 chainposition;
    static float sparking;
    static float scapegoat;

    void Awake()
    {
        // Each stat is read from PlayerPrefs with a default used when the key was never saved.
        playerHP = PlayerPrefs.GetFloat("PLAYER_HP", 1f);
        magicdamage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 1.5f);
        Debug.Log("magicdamage" + magicdamage);
        attribute = PlayerPrefs.GetString("MAGIC_ATTRIBUTE", "ice");
        // The comparison is exact and case-sensitive, so only "fire" gets the boost. With the
        // default damage of 1.5 the result is 2.25.
        if(attribute == "fire")
        {
            magicdamage *= 1.5f;
        }
        attackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
        moveSpeed = PlayerPrefs.GetFloat("MOVE_SPEED", 2.5f);
        luck = PlayerPrefs.GetFloat("LUCK", 0f);
        // ZANKI, NOW_ZANKI and MAISU are counts, saved and read as ints.
        zanki = PlayerPrefs.GetInt("ZANKI", 3);
        nowzanki = PlayerPrefs.GetInt("NOW_ZANKI", 3);
        maisu = PlayerPrefs.GetInt("MAISU", 1);
        embers = PlayerPrefs.GetFloat("EMBERS", 0);
        explode = PlayerPrefs.GetFloat("EXPLODE", 0);
        blood = PlayerPrefs.GetFloat("BLOOD", 0);
        gain = PlayerPrefs.GetFloat("GAIN", 0);
        poison = PlayerPrefs.GetFloat("POISON", 0);
        icebreak = PlayerPrefs.GetFloat("ICEBREAK", 0);
        icefield = PlayerPrefs.GetFloat("ICEFIELD", 0);
        chaining = PlayerPrefs.GetFloat("CHAINING", 0);
        sparking = PlayerPrefs.GetFloat("SPARKING", 0);
        scapegoat = PlayerPrefs.GetFloat("SCAPEGOAT", 0);
    }
    /// <summary>
    /// Runs after Awake, so these logs show the already adjusted damage.
    /// </summary>
    void Start()
    {
        Debug.Log("攻撃力" + magicdamage.ToString());
        Debug.Log("属性" + attribute);
    }

    /// <summary>
    /// The getters return the values as last loaded, not live PlayerPrefs values. Changes written
    /// to PlayerPrefs show up here only after StatusUpdate runs.
    /// </summary>
    public static int Zanki()
    {
        return zanki;
    }
    public static int NowZanki()
    {
        return nowzanki;
    }
    public static float PlayerHP()
    {
        return playerHP;
    }
    public static float MagicDamage()
    {
        return magicdamage;
    }
    public static string MagicAttribute()
    {
        return attribute;
    }
    public static float AttackSpeed()
    {
        return attackSpeed;
    }
    public static float MoveSpeed()
    {
        return moveSpeed;
    }
    public static float Luck()
    {
        return luck;
    }
    public static int Maisu()
    {
        return maisu;
    }
    public static float Embers()
    {
        // Returns twice the stored value, so a saved EMBERS of 1.5 is read as 3.
        return embers * 2;
    }
    public static float Explode()
    {
        return explode;
    }
    public static float Blood()
    {
        return blood;
    }
    public static float Gain()
    {
        return gain;
    }
    public static float Icebreak()
    {
        return icebreak;
    }
    public static float Icefield()
    {
        return icefield;
    }
    public static float Poison()
    {
        return poison;
    }
    public static float Chaining()
    {
        return chaining;
    }
    /// <summary>
    /// Only queues the effect. If it is called twice before the next Update, only the last position
    /// is used and a single burst is spawned.
    /// </summary>
    public static void MakeChain(Vector3 position)
    {
        chainposition = position;
        chained = true;
    }
    public static float Sparking()
    {
        return sparking;
    }
    public static float Scapegoat()
    {
        return scapegoat;
    }
    // Update is called once per frame
    void Update()
    {
        if(chained)
        {
            // Each chain is placed at the queued position with no rotation, then given a random
            // one below.
            GameObject chain = Instantiate(ChainPrefab, chainposition, Quaternion.identity);
            // Scale grows with chaining; for example, chaining 8 gives a 4×4 scale. With chaining
            // 0 the object has zero size.
            chain.transform.localScale = new Vector3(chaining / 2, chaining / 2, 1);
            // The int overload of Random.Range excludes its upper bound, so the angle is a whole
            // number of degrees from 0 to 359.
            chain.transform.Rotate(0, 0, Random.Range(0, 360));
            // Each chain object removes itself half a second after spawning.
            Destroy(chain, 0.5f);
            // The thresholds are strict: chaining 7 spawns one chain, 10 spawns two and 13 spawns
            // three.
            if(chaining > 7)
            {
                GameObject chain2 = Instantiate(ChainPrefab, chainposition, Quaternion.identity);
                chain2.transform.localScale = new Vector3(chaining / 2, chaining / 2, 1);
                chain2.transform.Rotate(0, 0, Random.Range(0, 360));
                Destroy(chain2, 0.5f);
            }
            if (chaining > 12)
            {
                GameObject chain3 = Instantiate(ChainPrefab, chainposition, Quaternion.identity);
                chain3.transform.localScale = new Vector3(chaining / 2, chaining / 2, 1);
                chain3.transform.Rotate(0, 0, Random.Range(0, 360));
                Destroy(chain3, 0.5f);
            }
            // Clearing the flag after spawning keeps the burst to one frame per MakeChain call.
            chained = false;
        }
    }
    /// <summary>
    /// Performs the same reads as Awake. Call it after new stat values are written to PlayerPrefs
    /// so the static getters reflect them. The fire multiplier is applied to the freshly read
    /// value, so repeated calls do not compound it.
    /// </summary>
    public void StatusUpdate()
    {
        playerHP = PlayerPrefs.GetFloat("PLAYER_HP", 1f);
        magicdamage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 1.5f);
        Debug.Log("magicdamage" + magicdamage);
        attribute = PlayerPrefs.GetString("MAGIC_ATTRIBUTE", "ice");
        if (attribute == "fire")
        {
            magicdamage *= 1.5f;
        }
        attackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
        moveSpeed = PlayerPrefs.GetFloat("MOVE_SPEED", 2.5f);
        luck = PlayerPrefs.GetFloat("LUCK", 0f);
        zanki = PlayerPrefs.GetInt("ZANKI", 3);
        nowzanki = PlayerPrefs.GetInt("NOW_ZANKI", 3);
        maisu = PlayerPrefs.GetInt("MAISU", 1);
        embers = PlayerPrefs.GetFloat("EMBERS", 0);
        explode = PlayerPrefs.GetFloat("EXPLODE", 0);
        blood = PlayerPrefs.GetFloat("BLOOD", 0);
        gain = PlayerPrefs.GetFloat("GAIN", 0);
        poison = PlayerPrefs.GetFloat("POISON", 0);
        icebreak = PlayerPrefs.GetFloat("ICEBREAK", 0);
        icefield = PlayerPrefs.GetFloat("ICEFIELD", 0);
        chaining = PlayerPrefs.GetFloat("CHAINING", 0);
        sparking = PlayerPrefs.GetFloat("SPARKING", 0);
        scapegoat = PlayerPrefs.GetFloat("SCAPEGOAT", 0);
    }
}

using UnityEngine;

/// <summary>
/// Potion pickup dropped by Killed and OneUpMaker: it heals the player by heal, set per prefab.
/// </summary>
public class Portion : MonoBehaviour
{
    public float heal;
    GameObject gamemanager;

    void Start()
    {
        gamemanager = GameObject.Find("GameManager");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            gamemanager.GetComponent<GameManager>().LifePortion(heal);
            SoundManager.Heal();
            Destroy(this.gameObject);
        }
    }
}

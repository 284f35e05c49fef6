/*
 * Places a lightning line according to posflag. With 0 it jumps once to the tagged Player in Start
 * and then stays put. With 1 it follows the object named "Ohuda" every frame, and follows the
 * player instead whenever that object is missing or destroyed.
 */
using UnityEngine;

public class LightningLine : MonoBehaviour
{
    public int posflag; //初期座標指定用のフラグ
    GameObject ohuda; //お札を追尾させるためのGameObject

    void Start()
    {
        if(posflag == 0) //プレイヤーの座標を取得し、自身の初期座標に代入する
        {
            // If no Player is found the line keeps its spawn position.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player)
            {
                transform.position = player.transform.position;
            }
        }
        else if(posflag == 1) //お札のゲームオブジェクトを探し、追尾させるために取得する
        {
            // This lookup runs only once, so a matching object created later is never picked up.
            ohuda = GameObject.Find("Ohuda"); //稲妻２
        }
    }

    void Update()
    {
        // The implicit bool check also fails for a destroyed Unity object, so the line stops
        // following it once it is gone.
        if(ohuda)
            transform.position = ohuda.transform.position;

        // Without a talisman to follow, the line follows the player.
        if(posflag == 1 && !ohuda)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player)
            {
                transform.position = player.transform.position;
            }
        }
    }
}

/*
 * Grows a circular stun area around the player. Its x and z scale rise by 10 per second up to 1.5
 * plus PlayerSetthings.Sparking, and its position is set to the player's each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sparking : MonoBehaviour
{
    private float delta;
    private CircleCollider2D CircleCollider;
    private GameObject player;
    private float sparking; //スタンの調整用の変数

    void Awake()
    {
        CircleCollider = GetComponent<CircleCollider2D>();
    }

    IEnumerator Start()
    {
        delta = 0;
        player = GameObject.FindWithTag("Player");
        sparking = PlayerSetthings.Sparking();
        yield return null;
    }

    void Update()
    {
        // For example, with Sparking returning 0.5 the cap is 2.0, reached after 0.2 seconds.
        delta += Time.deltaTime * 10;
        if (delta > 1.5f + sparking) //スタンの速さ、範囲調整
        {
            delta = 1.5f + sparking;
        }
        CircleCollider.transform.localScale = new Vector3(delta, 1, delta);
        // Any exception here is swallowed, such as when no Player was found, so the area keeps its
        // last position.
        try
        {
            CircleCollider.transform.position = player.transform.position;
        }
        catch { }
    }
}

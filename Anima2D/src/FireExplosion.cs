/*
 * Grows an explosion's scale each frame up to a limit taken from PlayerSetthings.Explode, and
 * destroys it 0.5 seconds after it appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireExplosion : MonoBehaviour
{
    private float scale;
    private float explode;
    private float delta;
    private CircleCollider2D CircleCollider; //攻撃範囲

    void Awake()
    {
        // For example, if Explode returns 20, explode is 2.
        explode = PlayerSetthings.Explode() / 10f; //攻撃範囲を少数で宣言
        CircleCollider = GetComponent<CircleCollider2D>();
    }

    /// <summary>
    /// Waits one frame and ends; no other work is done here.
    /// </summary>
    IEnumerator Start()
    {
        yield return null; //1回シーン描画
    }
    void Update()
    {
        scale += 0.2f;
        if (scale < explode)
        {
            // The collider's transform is this object's own, so the whole object scales. With
            // explode at 2, x and z grow by 1.6 each frame while scale is still below 2, so they
            // stay below 16.
            CircleCollider.transform.localScale = new Vector3(scale * 8, 1, scale * 8); //攻撃範囲を拡大縮小
        }

        delta += Time.deltaTime;
        if (delta > 0.5f)
        {
            delta = 0;
            Destroy(this.gameObject); //0.5秒でオブジェクト破棄
        }
    }
}

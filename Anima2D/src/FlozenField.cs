/*
 * Spreads an ice field by scaling it each frame, at a speed set by PlayerSetthings.Icebreak, and
 * destroys it once scale passes 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlozenField : MonoBehaviour
{
    private float scale;
    private float icebreak; //氷持続時間調節用の変数

    IEnumerator Start()
    {
        // Runs synchronously inside Start before the yield, so icebreak is set before the first
        // Update.
        icebreak = PlayerSetthings.Icebreak(); //少数宣言
        yield return null;
    }
    void Update()
    {
        // For example, icebreak 10 gives 0.2 per frame, so scale passes 3 after about 15 frames.
        scale += 0.1f + icebreak / 100;
        transform.localScale = new Vector3(scale, 1, scale); //スケール計算式
        if(scale > 3)
        {
            Destroy (this.gameObject); //スケール値が一定値を超えたら破棄
        }
    }
}

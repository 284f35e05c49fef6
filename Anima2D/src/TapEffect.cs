/*
 * Spawns a copy of Effect01 in the world under each click or tap, 5 units in front of the main
 * camera, and destroys each copy after one second.
 */
using UnityEngine;

public class TapEffect : MonoBehaviour
{
    public GameObject Effect01;

    /// <summary>
    /// GetMouseButtonDown is true only on the press frame, so a held button makes one effect.
    /// </summary>
    void Update()
    {
        //画面をクリックした場合
        if (Input.GetMouseButtonDown(0))
        {
            //クリックした位置座標を取得
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
            //エフェクトobjの位置にクリックした位置を代入
            GameObject effect = Instantiate(Effect01, pos, Quaternion.identity);
            //エフェクトを削除。1秒後
            Destroy(effect, 1f);
        }
    }
}

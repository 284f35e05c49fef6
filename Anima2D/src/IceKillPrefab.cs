/*
 * Destroys its object once more than 0.5 seconds have passed.
 */
using UnityEngine;

public class IceKillPrefab : MonoBehaviour {
    private float delta;

    void Update()
    {
        delta += Time.deltaTime;
        if (delta > 0.5f)
        {
            delta = 0;
            Destroy(this.gameObject); //0.5秒でオブジェクト破棄
        }
    }
}

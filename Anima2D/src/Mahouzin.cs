using UnityEngine;

/// <summary>
/// Destroys its object once more than 1 second has passed.
/// </summary>
public class Mahouzin : MonoBehaviour
{
    private float delta;
    void Update()
    {
        delta += Time.deltaTime;
        if(delta > 1f) //1秒で破棄
        {
            Destroy(this.gameObject);
        }
    }
}

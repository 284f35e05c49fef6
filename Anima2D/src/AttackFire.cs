/*
 * Moves the object by fixed steps each frame after turning it by rotation in Start. For its first
 * 0.2 seconds each step is twice movex and movey, then it holds still until 1 second, then each
 * step is four times them.
 */
using UnityEngine;

public class AttackFire : MonoBehaviour
{
    float positionx;
    float positiony;
    public float movex;
    public float movey;
    public float rotation;
    float delta;
    void Start()
    {
        // The start point is copied into positionx and positiony, and each frame adds to these
        // copies and writes them back with z set to 0.
        positionx = transform.position.x;
        positiony = transform.position.y;
        transform.Rotate(0, 0, rotation);
    }

    void Update()
    {
        delta += Time.deltaTime;
        // Between 0.2 and 1 second neither branch runs, so the object does not move.
        if(delta < 0.2f)
        {
            positionx = positionx + (movex*2);
            positiony = positiony + (movey*2); 
            transform.position = new Vector3(positionx, positiony, 0); //等速移動
        }
        else if(delta >= 1f)
        {
            positionx = positionx + (movex*4);
            positiony = positiony + (movey*4);
            transform.position = new Vector3(positionx, positiony, 0); //delta値が規定値を超えたら破裂移動
        }
    }
}

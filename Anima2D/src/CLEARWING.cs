/*
 * Waits 0.8 seconds, then moves the object up 0.5 units every frame, frame-rate dependent.
 */
using UnityEngine;

public class CLEARWING : MonoBehaviour
{
    private float delta;

    void Start()
    {
        delta = 0;
    }

    void Update()
    {
        delta += Time.deltaTime;
        if(delta > 0.8f)
        {
            transform.position += new Vector3(0, 0.5f, 0);
        }
    }
}

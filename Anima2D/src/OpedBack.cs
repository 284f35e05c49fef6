using UnityEngine;

public class OpedBack : MonoBehaviour
{
    private float delta;
    // Update is called once per frame
    void Update()
    {
        // Rotation per frame grows slowly. After 100 s, delta is 0.2, which is 0.2° per frame.
        delta += Time.deltaTime / 500;
        if (delta > 360)
        {
            delta = 0;
        }
        transform.Rotate(0,0,delta);
    }
}

/*
 * Scrolls its object right by 0.01 units per frame at a 60 fps target until ClearCamera sets the
 * static clear flag to 1, which stops it.
 */
using UnityEngine;

public class Boss5Camera : MonoBehaviour
{
    float py;
    public static int clear;
    void Start()
    {
        Application.targetFrameRate = 60;
        clear = 0;
    }
    void Update()
    {
        if (clear == 0)
        {
            transform.position += new Vector3(0.01f, 0, 0);
        }
        else if (clear == 1)
        {

        }
    }
    public static void ClearCamera()
    {
        clear = 1;
    }
}

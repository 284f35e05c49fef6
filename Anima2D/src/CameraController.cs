/*
 * Follows the player horizontally each frame with a clamped vertical follow, until the static
 * ClearCamera sets clear to 1 and the camera stops moving.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    private float py;
    public static int clear;

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        player = GameObject.FindWithTag("Player");
        clear = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (clear == 0)
        {
            py = player.transform.position.y;
            // Player y is clamped to -3..2 and the camera sits one unit above it, so camera y
            // stays within -2..3; for example a player at y 5 puts the camera at y 3.
            if (py > 2)
            {
                py = 2;
            }
            if (py < -3)
            {
                py = -3;
            }

            transform.position = new Vector3(player.transform.position.x, py + 1, -10);
        }
        else if(clear == 1)
        {
            
        }
    }

    public static void ClearCamera()
    {
        clear = 1;
    }
}

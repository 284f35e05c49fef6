/*
 * Moves any collider tagged Player or Enemy that enters this trigger to the warppoint object's
 * position.
 */
using UnityEngine;

public class SideWarp : MonoBehaviour
{

	public GameObject warppoint;

	// Warpぶつかったときに
	void OnTriggerEnter2D(Collider2D other) {

		// playerとtagだったときに
		if (other.tag == "Player" || other.tag == "Enemy")
		{
			//warppointの位置に移動
			other.transform.position = warppoint.transform.position;
		}
	}

}

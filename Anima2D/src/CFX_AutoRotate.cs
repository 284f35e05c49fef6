using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
	public Vector3 rotation;    //Use to rotate the object around it owns transform axis.
	public Space space = Space.Self;

	void Update ()
	{
		// Multiplying by deltaTime makes rotation degrees per second, independent of frame rate.
		transform.Rotate (rotation * Time.deltaTime,space);
	}
}

/*
 * Moves this object with the mouse: screen pixels times speed/100, plus offset. At speed 1, x=500
 * gives 5.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
	public Vector3 offset;
	public float speed = 1;

	void Update()
	{
		Vector3 pos;
		pos.x = Input.mousePosition.x * speed/100;
		pos.y = Input.mousePosition.y * speed/100;
		pos.z = 0;
		transform.position = pos + offset;
	}
}

/*
 * Each physics step pushes the body forward while moveForward is set, applies raw horizontal input
 * as a velocity change, and triggers game over once the body falls below y = -1.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
	public Rigidbody rb;
	public int forwardForce = 1000;
	public int sidwaysForce = 150;
	public bool moveForward = true;

	void FixedUpdate()
	{
		if (moveForward)
		{
			rb.AddForce(Vector3.forward * Time.deltaTime * forwardForce);
		}

		if (Input.GetAxis("Horizontal") != 0)
		{
			rb.AddForce(Vector3.right * Time.deltaTime * sidwaysForce * Input.GetAxisRaw("Horizontal"), ForceMode.VelocityChange);
		}

		if (rb.position.y < -1f)
		{
			FindObjectOfType<GameManagement>().GameOver();
		}
	}
}

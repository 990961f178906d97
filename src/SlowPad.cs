/*
 * While the player is inside, switches off playerMovement's forward push and brakes it with a
 * backward force. Leaving turns the push back on. Entering can spawn particles on the player.
 */
using UnityEngine;

public class SlowPad : MonoBehaviour
{
	public bool showParticles;
	public float value;
	public Rigidbody playerRb;
	public GameObject particles;

	private void Awake()
	{
		playerRb = FindObjectOfType<playerMovement>().gameObject.GetComponent<Rigidbody>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (showParticles)
			{
				Instantiate(particles, playerRb.gameObject.transform);
			}
			Debug.Log("Interacting with " + this.name);
			other.GetComponent<playerMovement>().moveForward = false;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			other.GetComponent<playerMovement>().moveForward = true;
		}
	}

    void OnTriggerStay(Collider other)
    {
		if (other.tag == "Player")
		{
			// The force scales with velocity.z, so a faster player is braked harder and a stopped
			// one not at all.
			playerRb.AddForce(Vector3.back * value * playerRb.velocity.z);
		}
	}
}

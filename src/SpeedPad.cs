/*
 * While the player stays inside, pushes it forward with a force of value times its current forward
 * speed. Entering can spawn particles parented to the player.
 */
using UnityEngine;

public class SpeedPad : MonoBehaviour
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
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			playerRb.AddForce(Vector3.forward * value * playerRb.velocity.z);
		}
	}	
}

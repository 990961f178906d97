/*
 * When a Player-tagged collider enters, optionally spawns particles parented to the player and
 * gives its Rigidbody an upward impulse of value. The Rigidbody is looked up once in Awake.
 */
using UnityEngine;

public class JumpPad : MonoBehaviour
{
	public bool showParticles;
	public float value;
	public Rigidbody playerRb;
	public GameObject particles;

    public void Awake()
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
			playerRb.AddForce(Vector3.up * value,ForceMode.Impulse);
		}
	}
}

/*
 * Destroys its own object once the particle system's main duration has elapsed.
 */
using UnityEngine;

public class HandleParticles : MonoBehaviour
{
	public ParticleSystem system;

	private void Awake()
	{
		Invoke("ClearParticles",system.main.duration);
	}

	private void ClearParticles()
	{
		Destroy(gameObject);
	}
}

/*
 * When this object hits a collider tagged Obstacle, it swaps to the hit material, shakes the main
 * camera, disables its own playerMovement and has GameManagement end the game.
 */
using UnityEngine;

public class EndDetection : MonoBehaviour
{
	public playerMovement movement;
	public Material hitMaterial;
	public MeshRenderer meshRenderer;

	private void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.collider.tag == "Obstacle")
		{
			meshRenderer.material = hitMaterial;
			Camera.main.GetComponent<CameraMovement>().StartShake();
			GetComponent<playerMovement>().enabled = false;
			FindObjectOfType<GameManagement>().GameOver();
		}
	}
}

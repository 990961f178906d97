/*
 * Completes the level when any collider enters this trigger, whatever its tag.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour
{
	public GameManagement gameManager;

	void OnTriggerEnter(Collider other)
	{
		gameManager.CompleteLevel();
	}
}

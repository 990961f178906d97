/*
 * Shows the player's z position over the end's z, each rounded to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
	public Transform player;
	public Text score;
	public Transform end;

	void Update()
	{
		score.text = player.position.z.ToString("0") + "/" + end.position.z.ToString("0");
	}
}

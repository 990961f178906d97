/*
 * Keeps the camera at a fixed offset from the player and adds a shake that fades out. StartShake
 * resets the strength, then ShakeAnimation reschedules itself every 0.05 s, scaling it by
 * shakeSlow until it drops below 0.03.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	public Vector3 offset;
	public Transform player;
	public float shakeStrenght=1;
	public float shakeSlow=.9f;
	int shakeDir = 45;
	float shake;

    Vector3 shakePos = new Vector3();

	public void StartShake()
	{
		shake = shakeStrenght;
		
		ShakeAnimation();
	}

	void Update()
	{
		transform.position = player.position + offset+shakePos;
	}

	void ShakeAnimation()
	{
		shakePos.Set(shake * Mathf.Sin(shakeDir), shake * Mathf.Cos(shakeDir)*.7f, 0);
		shakeDir += Random.Range(70, 150);
		if (shake > .03f)
		{
			shake *= shakeSlow;
			Invoke("ShakeAnimation", .05f);
		}
		else
		{
			shakePos.Set(0, 0, 0);
		}
	}
}

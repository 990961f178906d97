/*
 * Saves the time-scale slider to the timeScale preference that GameManagement applies, and reloads
 * it on enable, defaulting to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingMenu : MonoBehaviour
{
	public Slider timeScaleSlider;
	public Material playerMaterial;

	void OnEnable()
	{
		timeScaleSlider.value = PlayerPrefs.GetFloat("timeScale", 1f);
	}

	public void SetTimeScale(float timeScale)
	{
		PlayerPrefs.SetFloat("timeScale", timeScale);
	}
}

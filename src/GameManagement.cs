/*
 * Toggles pause on Escape through the shared static flag, shows the win panel, and reloads the
 * current scene after waitTime on game over. Unpaused speed comes from the timeScale preference
 * that SettingMenu writes, falling back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagement : MonoBehaviour
{
	public static bool gameIsPaused = false;
	public GameObject pauseMenu;
	public GameObject win;
	public playerMovement player;
	public float waitTime = 1;
	bool canWin = true;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (gameIsPaused)
			{
				Resume();
			}
			else
			{
				Pause();
			}
		}
	}

	public void Resume()
	{
		gameIsPaused = false;
		Time.timeScale = PlayerPrefs.GetFloat("timeScale", 1f);
		pauseMenu.SetActive(false);
	}

	public void Pause()
	{
		gameIsPaused = true;
		Time.timeScale = 0;
		pauseMenu.SetActive(true);
	}

	public void CompleteLevel()
	{
		if (canWin)
		{
			win.SetActive(true);
		}
	}

	public void GameOver()
	{
		// Once the player has lost, a later CompleteLevel call no longer shows the win panel.
		canWin = false;
		player.enabled = false;
		Invoke("Restart", waitTime);
	}

	void Restart()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void Menu()
	{
		gameIsPaused = false;
		Time.timeScale = PlayerPrefs.GetFloat("timeScale", 1f);
		SceneManager.LoadScene("Menu");
	}

	void Start()
	{
		Time.timeScale = PlayerPrefs.GetFloat("timeScale", 1f);
	}
}

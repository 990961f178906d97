/*
 * Menu scene handlers: Start resets the time scale to 1, and StartGame loads build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
	void Start () {
		Time.timeScale = 1;
	}
	
	public void StartGame () {
		SceneManager.LoadScene(1);
	}

	public void Exit () {
		Application.Quit();
	}
}

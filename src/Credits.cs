/*
 * Button handlers that quit the application or load the scene named Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{
	public void ExitGame() {
		Application.Quit();
	}

	public void Menu () {
		SceneManager.LoadScene("Menu");
	}
}

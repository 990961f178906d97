/*
 * Writes infoText, a space and the active scene's build index padded to two digits into the text.
 * For example, build index 3 shows infoText followed by 03.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Text))]
public class ShowLevel : MonoBehaviour
{
	public Text text;
	public string infoText;

	public void GetLevel()
	{
		int activeSceneNr = SceneManager.GetActiveScene().buildIndex;

		string activeScene = activeSceneNr.ToString("00");

		text.text = infoText + " " + activeScene;
	}

	void Start()
	{
		GetLevel();
	}

	void OnEnable()
	{
		GetLevel();
	}
}

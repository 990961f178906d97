/*
 * Level button that shows levelName on its Text when enabled and loads the scene at build index
 * levelId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
	public string levelName = "NEW LEVEL";
	public int levelId;
	public Text text;

	void OnEnable()
	{
		text.text = levelName;
	}

	public void Load()
	{
		SceneManager.LoadScene(levelId);
	}
}

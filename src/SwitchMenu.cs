/*
 * Shows targetMenu and hides currentMenu, for example from a UI button.
 */
using UnityEngine;

public class SwitchMenu : MonoBehaviour
{
	public GameObject targetMenu;
	public GameObject currentMenu;

	public void Switch()
	{
		targetMenu.SetActive(true);
		currentMenu.SetActive(false);
	}
}

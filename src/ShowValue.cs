/*
 * Shows a float in the Text using the given numeric format string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowValue : MonoBehaviour
{
	public Text text;
	public string format;

	public void UpdateValue(float value)
	{
		text.text = value.ToString(format);
	}
}

/*
 * Keeps the static control choice and game-ended flag. controlselected records a choice and hides
 * its panel; GameOver, run as a coroutine, shows the game-over panel two seconds after the
 * message.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
	public static bool gameEnded;
	public static string control = "wheel";

	public GameObject controlPanel;
	public GameObject gameOverPanel;
	public GUIText messageText;

	public virtual void controlselected(string choice)
	{
		control = choice;
		controlPanel.SetActive(false);
	}

	public virtual IEnumerator GameOver(string message)
	{
		gameEnded = true;
		messageText.text = message;
		yield return new WaitForSeconds(2);
		gameOverPanel.SetActive(true);
	}
}

/*
 * A GUITexture button that resumes the game: on a mouse press or a new touch over it, it dims
 * itself, plays a click sound, sets Time.timeScale back to 1 and hides pausePanel.
 */
using UnityEngine;

[System.Serializable]
public class ClosePause : MonoBehaviour
{
	public GameObject pausePanel;

	public bool clicked = false;

	public AudioSource ClickSound;
	
	public void Start()
	{
	}

	public void Update()
	{
		Color temp = guiTexture.color;
		temp.a = 1;
		guiTexture.color = temp;
		
		if (Input.GetMouseButton (0) && guiTexture.HitTest (Input.mousePosition) && clicked == false)
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.1f;
			guiTexture.color = pressedColor;
			UnpauseGame();
		}
		
		foreach(Touch t in Input.touches) 
		{
			if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began && clicked == false)
			{
				if (clicked == false)
				{
					// clicked blocks further touches in this same frame, and UnpauseGame clears it
					// again so the button still works on later presses.
					clicked = true;
					Color pressedColor = guiTexture.color;
					pressedColor.a = 0.1f;
					guiTexture.color = pressedColor;
					UnpauseGame();
				}
			}
		}
	}

	public virtual void UnpauseGame()
	{
		ClickSound.Play();
		Time.timeScale = 1f;
		pausePanel.gameObject.SetActive(false);
		clicked = false;
	}

}

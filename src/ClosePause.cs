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
		int w = 1;
		Color temp = guiTexture.color;
		temp.a = w;
		guiTexture.color = temp;
		
		if (Input.GetMouseButton (0) && guiTexture.HitTest (Input.mousePosition) && clicked == false)
		{
			int f = 100;
			float fl = (float)f/1000;
			Color tempi = guiTexture.color;
			tempi.a = fl;
			guiTexture.color = tempi;
			UnpauseGame();
		}
		
		foreach(Touch t in Input.touches) 
		{
			if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began && clicked == false)
			{
				if (clicked == false)
				{
					clicked = true;
					int e = 100;
					float el = (float)e/1000;
					Color tempe = guiTexture.color;
					tempe.a = el;
					guiTexture.color = tempe;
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

/*
 * A GUITexture button that, on a mouse press or a touch that begins over it, dims itself, plays a
 * click sound, sets normal time scale and loads the "HOME" scene after storing SceneToLoad in
 * GameManager.levelToLoad.
 */
using UnityEngine;

[System.Serializable]
public class BackHome : MonoBehaviour
{
	public string SceneToLoad;
	public AudioSource ClickSound;

	public bool clicked = false;
	
	public void Start()
	{
	}

	public void Update()
	{
		// Alpha goes back to fully opaque every frame, so the dimmed pressed look lasts only for
		// the frame of the press.
		Color temp = guiTexture.color;
		temp.a = 1;
		guiTexture.color = temp;

		if (Input.GetMouseButton(0) && guiTexture.HitTest (Input.mousePosition) && clicked == false)
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.1f;
			guiTexture.color = pressedColor;

			ChargeScene(SceneToLoad);
		}

		foreach(Touch t in Input.touches) 
		{
			if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began && clicked == false)
			{
				if (clicked == false)
				{
					clicked = true;

					Color pressedColor = guiTexture.color;
					pressedColor.a = 0.1f;
					guiTexture.color = pressedColor;

					ChargeScene(SceneToLoad);

				}
			}
		}
	}
	
	public virtual void ChargeScene(string levelToLoad)
	{
		ClickSound.Play();
		Time.timeScale = 1f;
		GameManager.levelToLoad = SceneToLoad;
		Application.LoadLevel ("HOME");
	}
}

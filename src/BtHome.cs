/*
 * A GUITexture home button that clears LevelManager.gameEnded, sets GameManager.levelToLoad to
 * "main_menu" and loads the "loading" scene on a new touch or a mouse click.
 */
using UnityEngine;

[System.Serializable]
public class BtHome : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{	
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{	
			foreach(Touch t in Input.touches) 
			{
				if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began)
				{
					LevelManager.gameEnded = false;
					GameManager.levelToLoad = "main_menu";
					Application.LoadLevel("loading");
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest (Input.mousePosition))
			{
				LevelManager.gameEnded = false;
				GameManager.levelToLoad = "main_menu";
				Application.LoadLevel("loading");
			}
		}
	}
}

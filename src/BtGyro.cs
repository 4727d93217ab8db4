/*
 * Turns a tap or left click on this object's GUI texture into a "gyro" control choice, which is
 * passed to the level manager found by name in Start.
 */
using UnityEngine;

[System.Serializable]
public class BtGyro : MonoBehaviour
{

	public LevelManager lvlmanager;

	public void Start()
	{
		lvlmanager = GameObject.Find("LevelManager").GetComponent("LevelManager") as LevelManager;
	}
	
	public void Update()
	{	
		// Mobile builds check each touch that begins over the texture; other platforms check a
		// fresh left click.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches) 
			{
				if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began)
				{
					Debug.Log("gyro");
					lvlmanager.controlselected("gyro");
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest (Input.mousePosition))
			{
				Debug.Log("gyro");
				lvlmanager.controlselected("gyro");
			}
		}
	}
}

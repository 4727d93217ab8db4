/*
 * A GUITexture button that asks ScreenCamSwitcher to switch to the view named by direction, and
 * sets its own alpha to 0.75 when pressed.
 */
using UnityEngine;

[System.Serializable]
public class BtCamPan : MonoBehaviour
{
	public string direction;
	public ScreenCamSwitcher camScript;

	public void Start()
	{
	}

	public void Update()
	{
		Color temp = guiTexture.color;
		temp.a = 1;
		guiTexture.color = temp;
	
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches) 
			{
				// Touches have no phase check, so a held finger calls switchTo on every frame. The
				// mouse path fires only on the frame of the press.
				if (guiTexture.HitTest( t.position ))
				{
					Debug.Log("Apreté el botón " + direction);

					Color pressedColor = guiTexture.color;
					pressedColor.a = 0.75f;
					guiTexture.color = pressedColor;
					camScript.switchTo(direction);
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest (Input.mousePosition))
			{
				Color pressedColor = guiTexture.color;
				pressedColor.a = 0.75f;
				guiTexture.color = pressedColor;
				camScript.switchTo(direction);
			}
		}
	}
}

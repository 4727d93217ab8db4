/*
 * Decides whether a GUITexture button is pressed: on Android or iPhone any touch inside it counts,
 * and elsewhere mouse button 0 over it. Held also reports the pressing point, while Began counts
 * only a touch in its Began phase or the mouse's first held frame.
 */
using UnityEngine;

// Presses on a GUI button: touches on Android/iPhone, the mouse elsewhere.
[System.Serializable]
public static class GuiPress
{
	public static bool Held(GUITexture button, out Vector3 point)
	{
		point = Input.mousePosition;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches)
			{
				if (button.HitTest(t.position))
				{
					point = t.position;
					return true;
				}
			}
			return false;
		}
		return Input.GetMouseButton(0) && button.HitTest(point);
	}

	public static bool Began(GUITexture button)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches)
				if (button.HitTest(t.position) && t.phase == TouchPhase.Began)
					return true;
			return false;
		}
		return Input.GetMouseButtonDown(0) && button.HitTest(Input.mousePosition);
	}
}

/*
 * Enables each listed camera named cameraName and disables every other one.
 */
using UnityEngine;

[System.Serializable]
public class ScreenCamSwitcher : MonoBehaviour
{
	public Camera[] cameras;

	public virtual void switchTo(string cameraName)
	{
		foreach(Camera cam in cameras)
			cam.enabled = cam.name == cameraName;
	}
}

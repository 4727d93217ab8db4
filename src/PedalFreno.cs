/*
 * Sets brake to 1 on each frame its GUITexture is held, else 0.
 */
using UnityEngine;

[System.Serializable]
public class PedalFreno : MonoBehaviour
{
	public float brake;

	public void Update()
	{
		Vector3 point;
		brake = GuiPress.Held(guiTexture, out point) ? 1 : 0;
	}
}

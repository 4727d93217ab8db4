/*
 * Sets forward to 1 on each frame its GUITexture is held, else 0.
 */
using UnityEngine;

[System.Serializable]
public class PedalAcelerador : MonoBehaviour
{
	public float forward;

	public void Update()
	{
		Vector3 point;
		forward = GuiPress.Held(guiTexture, out point) ? 1 : 0;
	}
}

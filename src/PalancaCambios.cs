/*
 * Flips the reverse flag once for each new press on its GUITexture.
 */
using UnityEngine;

[System.Serializable]
public class PalancaCambios : MonoBehaviour
{
	public bool palancaReversa;

	public void Update()
	{
		if (GuiPress.Began(guiTexture))
			palancaReversa = !palancaReversa;
	}
}

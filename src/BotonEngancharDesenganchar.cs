/*
 * Toggles the trailer coupling from a GUITexture button. A touch beginning over it on Android or
 * iPhone, or a mouse click on other platforms, uncouples when EngancheCamion reports enganchado,
 * or couples when permitirEnganchar allows it. Each branch keeps CamionManejo.AttachedTrailer in
 * step and calls a camera hook.
 */
using UnityEngine;

[System.Serializable]
public class BotonEngancharDesenganchar : MonoBehaviour
{
	public SmoothFollow smoothFollow;
	public CamionManejo truckScript;
	public EngancheCamion engancheAcopladoScript;
	
	private float newCameraPosition;
	private float newCameraPivotPosition;
	
	public void Start()
	{	
		// Applies the near camera setting at start, the same hook that runs after uncoupling.
		NearCamera();
	}

	public void Update()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches) 
			{
				if(guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began)
				{
					if(engancheAcopladoScript.enganchado)
					{
						truckScript.AttachedTrailer = false;
						engancheAcopladoScript.Desenganchar();
						NearCamera();
					}
					else if (engancheAcopladoScript.permitirEnganchar)
					{
						truckScript.AttachedTrailer = true;
						engancheAcopladoScript.Enganchar();
						FarCamera();
					} 
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
				if(engancheAcopladoScript.enganchado)
				{
					truckScript.AttachedTrailer = false;
					engancheAcopladoScript.Desenganchar();
					NearCamera();
				}
				else if (engancheAcopladoScript.permitirEnganchar)
				{
					truckScript.AttachedTrailer = true;
					engancheAcopladoScript.Enganchar();
					FarCamera();
				}
		}
	}
	
	/// <summary>
	/// Empty here, and virtual so a subclass can adjust the camera on coupling (FarCamera) or
	/// uncoupling (NearCamera).
	/// </summary>
	public virtual void FarCamera()
	{
	}
	
	public virtual void NearCamera()
	{
	}
}

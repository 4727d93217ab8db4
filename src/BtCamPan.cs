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
		int w = 1;
		Color temp = guiTexture.color;
		temp.a = w;
		guiTexture.color = temp;
	
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch t in Input.touches) 
			{
				if (guiTexture.HitTest( t.position ))
				{
					Debug.Log("Apreté el botón " + direction);

					int o = 75;
					float ol = (float)o/100;
					Color tempo = guiTexture.color;
					tempo.a = ol;
					guiTexture.color = tempo;
					camScript.switchTo(direction);
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest (Input.mousePosition))
			{
				int e = 75;
				float el = (float)e/100;
				Color tempe = guiTexture.color;
				tempe.a = el;
				guiTexture.color = tempe;
				camScript.switchTo(direction);
			}
		}
	}
}

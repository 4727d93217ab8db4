using UnityEngine;

[System.Serializable]
public class BackHome : MonoBehaviour
{
	public string SceneToLoad;
	public AudioSource ClickSound;

	public bool clicked = false;
	
	public void Start()
	{
	}

	public void Update()
	{
		int w = 1;
		Color temp = guiTexture.color;
		temp.a = w;
		guiTexture.color = temp;

		if (Input.GetMouseButton(0) && guiTexture.HitTest (Input.mousePosition) && clicked == false)
		{
			int f = 100;
			float fl = (float)f/1000;
			Color tempi = guiTexture.color;
			tempi.a = fl;
			guiTexture.color = tempi;

			ChargeScene(SceneToLoad);
		}

		foreach(Touch t in Input.touches) 
		{
			if (guiTexture.HitTest( t.position ) && t.phase == TouchPhase.Began && clicked == false)
			{
				if (clicked == false)
				{
					clicked = true;

					int e = 100;
					float el = (float)e/1000;
					Color tempe = guiTexture.color;
					tempe.a = el;
					guiTexture.color = tempe;

					ChargeScene(SceneToLoad);

				}
			}
		}
	}
	
	public virtual void ChargeScene(string levelToLoad)
	{
		ClickSound.Play();
		Time.timeScale = 1f;
		GameManager.levelToLoad = SceneToLoad;
		Application.LoadLevel ("HOME");
	}
}

/*
 * Resumes play when this object's GUITexture is touched on Android or iPhone, or held under the
 * left mouse button elsewhere. It dims the texture to alpha 0.35, restores Time.timeScale to 1 and
 * hides PausePanel.
 */
using UnityEngine;

[System.Serializable]
public class UnPauseGame : MonoBehaviour {
	public GameObject PausePanel;
	public GameObject GUIGameControls;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			// Every touch is checked, so several touches on the texture just repeat the same
			// steps.
			for(int i=0; i< Input.touches.Length;i++) 
			{
				if(guiTexture.HitTest( Input.touches[i].position))
					{
						float newAlpha= .35f;			
						Color c=guiTexture.color;
						c.a=newAlpha;
						guiTexture.color=c;
						
						
						// Update still runs while Time.timeScale is 0, which is what lets this
						// undo the pause set by GlobalPause.
						Time.timeScale=1;
						
						PausePanel.SetActive(false);
					}
			}
		}else{
					if (Input.GetMouseButton (0)){
						if(guiTexture.HitTest(Input.mousePosition)){
							
							float newAlpha=0.35f;
							Color c=guiTexture.color;
							c.a=newAlpha;
							guiTexture.color=c;
							
							Time.timeScale=1;
							
							PausePanel.SetActive(false);
							
							
						}
							
							
					}
		}
			
			
		
	}
}

/*
 * Resets this object's GUITexture to full opacity each frame. It then dims the texture on a touch
 * that begins on it, or while the left mouse button is held over it. Only the first such hit opens
 * a fixed web address.
 */
using UnityEngine;

[System.Serializable]
public class opendorrara : MonoBehaviour {

	public bool hasClicked=false;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int alpha=1;
		Color baseColor=guiTexture.color;
		baseColor.a=alpha;
		guiTexture.color=baseColor;

		for(int i=0; i< Input.touches.Length;i++) {

			if(guiTexture.HitTest( Input.touches[i].position)){
					if(Input.touches[i].phase == TouchPhase.Began) {
						// A touch dims the texture only on its Began frame, since the next frame
						// resets alpha to 1; a held mouse keeps it at 0.1.
						float  newAlpha= .2f;			
						Color c=guiTexture.color;
						

						c.a=newAlpha;
						guiTexture.color=c;
						
						
						// hasClicked is never cleared in this class, so the address opens at most
						// once per component instance.
						if(!hasClicked)
						{
							hasClicked=true;
						Application.OpenURL("http://www.studio.example/?g=monstertruck"); 
						}
					}
			}
		}
		
		
		if (Input.GetMouseButton (0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				
				
				float newAlpha=0.1f;
				Color c=guiTexture.color;
				c.a=newAlpha;
				guiTexture.color=c;
				
				if(!hasClicked)
				{
					hasClicked=true;
				Application.OpenURL("http://www.studio.example/?g=monstertruck"); 
				}
			}
		}
	}
}

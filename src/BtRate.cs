/*
 * Watches for an Android tap, or a left-mouse release on other platforms, whose ray hits an object
 * named RateGGPlay. On a hit it calls ChargeScene and plays the click sound from the SonClick
 * object. ChargeScene shrinks this object slightly and opens GameManager.GameUrl, then sets
 * hasClicked. The canClickAgain coroutine clears it after two seconds, so further hits within that
 * window neither reopen the URL nor shrink the object again. Start must run before any hit because
 * snd is looked up there.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BtRate : MonoBehaviour {

    private AudioSource snd;

    /// <summary>
    /// Set by ChargeScene and cleared two seconds later by canClickAgain. While it is true, a hit
    /// still plays the sound but does nothing else.
    /// </summary>
    private bool hasClicked;

	// Use this for initialization
	public virtual void Start () {
	    snd = GameObject.Find("SonClick").GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	// Update is called once per frame
	public virtual void Update () {	    
        if (Application.platform == RuntimePlatform.Android  ) {
	            if (Input.touchCount > 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
	        {
                RaycastHit hit = new RaycastHit();
                Vector3 touchPosWorld = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,0);
                Ray ray = Camera.main.ScreenPointToRay(touchPosWorld);
                if( Physics.Raycast(ray, out hit,Mathf.Infinity) )
	            if (hit.collider.gameObject.name == "RateGGPlay")
	            { 		  
                        ChargeScene();
		                snd.Play();
                        
	            }
	        }
	    }
	    else if (Input.GetMouseButtonUp (0)){
	    Debug.Log("Click");
                RaycastHit hit = new RaycastHit();
                
               
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Mouse rays stop at 400 units, while touch rays are unlimited.
                if (Physics.Raycast(ray, out hit,400))
	            if (hit.collider.gameObject.name == "RateGGPlay")
	            { 		  
                        ChargeScene();
		                snd.Play();
                        
	            }
				}
	
	}
    
	public virtual IEnumerator canClickAgain () {
	    yield return new WaitForSeconds (2);
        hasClicked = false;
        Debug.Log("CanClickAgain");
	}
	
	/// <summary>
	/// Waits half a second, then grows x and z by 0.01, the inverse of ChargeScene's shrink.
	/// </summary>
	public virtual IEnumerator rescale () {
	    yield return new WaitForSeconds (.5f);
	    Vector3 scale = transform.localScale;
	    scale.x = transform.localScale.x + .01f;
	    transform.localScale = scale;
	    scale = transform.localScale;
	    scale.z = transform.localScale.z + .01f;
	    transform.localScale = scale;
	}
    
    
    
    
    
    
    public virtual void ChargeScene () {		
        
        if(!hasClicked){
        Vector3 scale = transform.localScale;
        scale.x = transform.localScale.x - .01f;
	    transform.localScale = scale;
	    scale = transform.localScale;
	    scale.z = transform.localScale.z - .01f;
	    transform.localScale = scale;
        Application.OpenURL(GameManager.GameUrl); 
        hasClicked = true;   
        StartCoroutine(canClickAgain()); 
        
        
        }
	    
	    
    }
    
    
   
    
}

/*
 * Makes an object whose name is an integer act as a level button. An Android tap or a left-mouse
 * release elsewhere is hit-tested against objects of the same name. On a hit it stores the number
 * in GameManager.currentLevel, sets GameManager.levelToLoad to "level" plus the name, and plays
 * the SonClick sound. The ChargeScene coroutine then shrinks the button, waits one second and
 * loads the "loading" scene. rescale restores the size half a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BtSelect : MonoBehaviour {
    public String myname;
    public AudioSource snd;


    private bool hasClicked;
	
	// Use this for initialization
	public virtual void Start () 
	{		
        snd = GameObject.Find("SonClick").GetComponent(typeof(AudioSource)) as AudioSource;
	    // Overwrites any inspector value, so after Start the button is matched by its GameObject
	    // name. A name that is not an integer makes int.Parse throw on a hit.
	    myname = name;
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
	            if (hit.collider.gameObject.name == myname)
	            { 		 
                        Debug.Log("Touch sur "+myname);
                        GameManager.currentLevel=int.Parse( myname);
                        GameManager.levelToLoad = "level"+myname; 
                        StartCoroutine(ChargeScene());
		                snd.Play();                        
	            }
	        }			
	    } 
	    else if (Input.GetMouseButtonUp (0)){
	    
                RaycastHit hit = new RaycastHit();
                            
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Mouse rays reach 80 units; touch rays are unlimited.
                if (Physics.Raycast(ray, out hit,80))
	            if (hit.collider.gameObject.name == myname)
	            { 		  
                        Debug.Log("Click Souris sur "+myname);
                        GameManager.currentLevel=int.Parse( myname);
                        GameManager.levelToLoad = "level"+myname; 
                        StartCoroutine(ChargeScene());
		                snd.Play();                        
	            }
				}
	}
    
	public virtual IEnumerator rescale () {
	    yield return new WaitForSeconds (.5f);
	    Vector3 scale = transform.localScale;
	    scale.x = transform.localScale.x + .1f;
	    transform.localScale = scale;
	    scale = transform.localScale;
	    scale.z = transform.localScale.z + .1f;
	    transform.localScale = scale;
	}
    
    
    
    public virtual IEnumerator ChargeScene () {		
        if(!hasClicked){
        Vector3 scale = transform.localScale;
        scale.x = transform.localScale.x - .1f;
	    transform.localScale = scale;
	    scale = transform.localScale;
	    scale.z = transform.localScale.z - .1f;
	    transform.localScale = scale;
	    // For button "3", levelsave is 2, which is used only in the log below.
	    int leveltogo=int.Parse(myname);
        int levelsave = leveltogo-1 ;
        Debug.Log("Check si "+levelsave+" est débloqué");
        yield return new WaitForSeconds(1);
        Application.LoadLevel("loading");
	    // The index is the name minus one, so button "1" reads levels[0], and a name of 0 or less
	    // would be out of range.
	    if(GameManager.levels[int.Parse(myname)-1]=="locked"){
	        
	        
	        
	    }
	    
        
    }
        
	    // Runs whether or not hasClicked is set.
	    StartCoroutine(rescale());
    }

	
}

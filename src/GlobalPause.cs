/*
 * Keeps this object and its pause panel alive across scene loads and hides the panel at start.
 * While Escape, Home or Menu is held, it shows the panel and sets Time.timeScale to 0, freezing
 * time-scaled updates.
 */
using UnityEngine;

[System.Serializable]
public class GlobalPause : MonoBehaviour {

	public GameObject pausePanel;
	
	// Use this for initialization
	public virtual void Start () {
	DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(pausePanel);
		pausePanel.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// GetKey is true on every frame the key stays down, so this block repeats each frame.
		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home) ||  Input.GetKey(KeyCode.Menu))
		{
			
			
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			Debug.Log("PauseBT PRESSED");
			
			pausePanel.gameObject.SetActive(true);
			Time.timeScale=0;
			
		}
		
	}
}

using UnityEngine;

[System.Serializable]
public class lookatParking : MonoBehaviour {
	private GameObject parking ;
	// Use this for initialization
	public virtual void Start () {
		parking = GameObject.Find("ZoneParking");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		transform.LookAt(parking.transform);
	}
}

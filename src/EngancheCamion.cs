/*
 * Lets the truck's hitch couple to a trailer. While the hitch trigger overlaps a trailer hitch and
 * nothing is coupled, a prompt appears and coupling is allowed. Enganchar and Desenganchar then
 * set or clear the joint's connected body.
 */
using UnityEngine;

[System.Serializable]
public class EngancheCamion : MonoBehaviour
{
	public bool permitirEnganchar;
	public bool enganchado;
	
	public GUITexture guiEnganche;
	public Texture2D texturaEnganchar;
	public Texture2D texturatDesenganchar;
	
	public ConfigurableJoint cfgJoint;
	
	public Rigidbody engancheCamion;
	
	public void Start()
	{
	}
	
	public void OnTriggerStay(Collider other)
	{
		if(collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && !enganchado)
		{
			guiEnganche.enabled = true;
			guiEnganche.texture = texturaEnganchar;
			permitirEnganchar = true;
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && !enganchado)
			guiEnganche.enabled = false;
		
		// This is cleared on leaving any collider, not only the trailer hitch, so coupling needs a
		// fresh overlap.
		permitirEnganchar = false;
	}
	
	public virtual void Enganchar()
	{
		enganchado = true;
		
		cfgJoint.connectedBody = engancheCamion;
		
		guiEnganche.texture = texturatDesenganchar;
	}
	
	public virtual void Desenganchar()
	{
		enganchado = false;
		
		cfgJoint.connectedBody = null;
	}
}

/*
 * Attached to each answer slot: clicking a filled slot shows again the choice object named by the
 * letter's first character and empties the slot.
 */
using UnityEngine;

public class bgt4_20_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	private string obj_mat;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	void OnMouseDown() 
	{
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);	
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			
			// Re-arms the wrong-answer check in bgt4_20.
			bgt4_20.audio_wrong = true;
		}
	}
}

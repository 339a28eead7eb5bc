/*
 * Answer slot: a press on a filled slot finds the choice object named by the material's first
 * character, shows it again, empties the slot and re-arms bgt16's answer sounds.
 */
using UnityEngine;

public class bgt16_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	string obj_mat;
	
	// Use this for initialization
	void Start () 
	{
		
	}	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown()
	{
		obj_mat = this.gameObject.renderer.material.name.Substring(0, 1);
		
		if(this.gameObject.renderer.material.name.Substring(0, 9) != "empty_box")
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			this.gameObject.renderer.material = emptybox;
			
			bgt16.audio_wrong = true;
		}
		
	}	
}

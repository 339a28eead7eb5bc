/*
 * Placed on each answer slot. Pressing a filled slot shows the choice button named after the
 * slot's first letter again, resets the slot to emptybox, and sets audio_wrong so a later wrong
 * answer is announced.
 */
using UnityEngine;

public class bgt14_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;

	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnMouseDown()
	{
		
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")) 			
		{ 
			
			// Letter "g" has two choice buttons, "g" and "g1"; if "g" is already visible, "g1" is
			// restored instead.
			if(obj_mat == "g"){
				if(GameObject.Find(obj_mat).renderer.enabled == true)
				{
					GameObject.Find(obj_mat + "1").renderer.enabled 	= true;
					GameObject.Find(obj_mat + "1").collider.enabled 	= true;
					gameObject.renderer.material 				= emptybox;}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled 	= true;
					GameObject.Find(obj_mat).collider.enabled 	= true;
					gameObject.renderer.material 				= emptybox;}
					}
			else{	
			GameObject.Find(obj_mat).renderer.enabled 	= true;
			GameObject.Find(obj_mat).collider.enabled 	= true;
			gameObject.renderer.material 				= emptybox; }

			bgt14.audio_wrong = true;
		}
	}
}

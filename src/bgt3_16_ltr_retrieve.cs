/*
 * Answer box: pressing one that holds a letter shows the tile named after the material's first
 * character again, empties the box and sets bgt3_16's sound flag back to true.
 */
using UnityEngine;

public class bgt3_16_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
		obj_mat =  gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith("empty_box")){
			// Letters g and n each have two tiles, named g and g1, or n and n1. If the plain one
			// is already visible, the one ending in 1 is restored instead; with tile n showing, n1
			// comes back.
			if (obj_mat == "g"){
				//2 ng
				if (GameObject.Find(obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;	
					gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;	
					gameObject.renderer.material = emptybox;
				}
			}else if (obj_mat == "n"){
				//2 din
				if (GameObject.Find(obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;	
					gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;	
					gameObject.renderer.material = emptybox;
				}
			}else{
		 		GameObject.Find(obj_mat).renderer.enabled = true;
		 		GameObject.Find(obj_mat).collider.enabled = true;		
		 		gameObject.renderer.material = emptybox;
		 		}
		 	bgt3_16.audio_wrong = true;
		 }
	}
}

/*
 * Slot click: when the slot holds a letter, it shows again the tile named by that letter, resets
 * the slot to emptybox, and sets bgt2_2.audio_wrong so a new full row is checked.
 */
using UnityEngine;

public class bgt2_2_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	void Start () {
	
	}
	
	void Update (){
		
	}
	
	void OnMouseDown(){
		obj_mat = renderer.material.name.Substring(0,1);
		if(!renderer.material.name.StartsWith("empty_box")){
			// Letters "b" and "i" each have two tiles, named "b" and "b1" or "i" and "i1". If the
			// plain-named tile is hidden, it is restored; otherwise it is still shown, so the
			// slot's letter must have come from the "1" tile, which is restored instead.
			if(obj_mat == "b"){
				if(GameObject.Find(obj_mat).renderer.enabled == false){
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					renderer.material = emptybox;
				}
			}
			else if(obj_mat == "i"){
				if(GameObject.Find(obj_mat).renderer.enabled == false){
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					renderer.material = emptybox;
				}
			}
			else{
				// Every other letter has a single tile named by the letter alone.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				renderer.material = emptybox;
			}
			bgt2_2.audio_wrong = true;
		}
	}
}

/*
 * Slot click: when the slot holds a letter, it shows again the tile whose object name is that
 * letter, resets the slot to emptybox, and sets audio_wrong so a new full row can be checked.
 */
using UnityEngine;

public class bgt2_20_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	void Start () {
	
	}
	
	void Update (){
		
	}
	
	void OnMouseDown(){
		obj_mat = renderer.material.name.Substring(0,1);
		if(!renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			renderer.material = emptybox;
			bgt2_20.audio_wrong = true;
		}
	}
}

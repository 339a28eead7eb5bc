/*
 * Clicking a filled answer slot shows its letter's choice tile again and empties the slot. The
 * letter a has two tiles and gets its own handling.
 */
using UnityEngine;

public class bgt5_12_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Slots locked by a hint have no collider, so they never reach this handler.
	/// </summary>
	void OnMouseDown(){
		obj_mat = (gameObject.renderer.material).name.Substring(0,1);
		
		if (!gameObject.renderer.material.name.StartsWith("empty_box")){
			// Tiles are found by their letter name, and the second a tile is named a1. If tile a
			// is already visible, the slot's letter came from a1, so a1 is restored; otherwise a
			// is.
			if (obj_mat == "a"){
				if (GameObject.Find(obj_mat).renderer.enabled == true){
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
			// Re-arms the wrong sound for the next full row.
			bgt5_12.audio_wrong = true;
		}
	}
}

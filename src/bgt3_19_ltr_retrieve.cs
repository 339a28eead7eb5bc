/*
 * Returns a letter when its answer tile is tapped. The first character of the tile's material
 * names the letter button to show again, and the tile is set back to emptybox. Tiles that are
 * already empty are ignored.
 */
using UnityEngine;

public class bgt3_19_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		// Material names starting with empty_box mark an empty tile, so tapping one does nothing.
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			if(obj_mat == "a"){
				// Two buttons carry "a", named "a" and "a1". If "a" is still showing, the placed
				// one is "a1" and that one is restored. Find works here because hidden buttons are
				// hidden by renderer and collider, not deactivated.
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			} else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms the wrong-answer check in bgt3_19 now that a tile is empty.
			bgt3_19.audio_wrong = true;
		}
	}
}

using UnityEngine;

/// <summary>
/// Clicking a filled slot empties it and shows the matching tile again.
/// </summary>
public class bgt11_ltr_retrieve : MonoBehaviour {

	public Material emptybox;

	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// The first character of the material name is taken as the name of the tile object to
		// restore.
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			// "a" and "g" have two tiles each, named x and x1. If x is already visible, the letter
			// came from x1, so x1 is the one restored.
			if(obj_mat == "a"){
				if(GameObject.Find (obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else if(obj_mat == "g"){
				if(GameObject.Find (obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else{
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms the result sound so the next complete answer is judged again.
			bgt11.audio_wrong = true;
		}
		
	}
}

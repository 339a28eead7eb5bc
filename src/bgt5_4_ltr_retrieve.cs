using UnityEngine;

/// <summary>
/// Answer slot: a click returns its letter to the choice tiles and empties the slot.
/// </summary>
public class bgt5_4_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	private string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown(){
		
		// Choice tiles are found by the first letter of the slot's material, so each tile object
		// must be named after its letter.
		obj_mat = renderer.material.name.Substring(0, 1);
		
		if(!renderer.material.name.StartsWith("empty_box")){
			// The letters "b" and "i" have two tiles each, "b"/"b1" and "i"/"i1"; the second is
			// brought back only when the first is already visible.
			if(obj_mat == "b"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					renderer.material = emptybox;
				}
			}else if(obj_mat == "i"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					renderer.material = emptybox;
				}
			}else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				renderer.material = emptybox;
			}
			// Re-arms the wrong and correct sounds after the answer has changed.
			bgt5_4.audio_wrong = true;
		}

	}


}

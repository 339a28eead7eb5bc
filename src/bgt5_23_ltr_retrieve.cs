using UnityEngine;

/// <summary>
/// On a filled tile: empties it and shows a matching choice again.
/// </summary>
public class bgt5_23_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// The choice object is found by the first letter of the tile's material name.
		obj_mat = this.gameObject.renderer.material.name.Substring (0, 1); //pgkuha ng texture name para sa next na gagawin
		
		//pag naplakan ang letra na nakalagay na sa word
		if (!this.gameObject.renderer.material.name.StartsWith ("empty_box")) { 			
			//pgchk kung meron pang letra nito sa ltr choices
			if(obj_mat == "s"){
				//tawagon ang kapalit na texture para sa napindot na texture
				if(GameObject.Find (obj_mat).renderer.enabled == true){
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}else if(obj_mat == "i"){
				if(GameObject.Find (obj_mat).renderer.enabled == true){
					
					//tawagon ang kapalit na texture para sa napindot na texture
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					
					//alisin ang sulod nitong box
					this.gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}else{
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			// Allows the wrong and correct sounds to play again on the next full attempt.
			bgt5_23.audio_wrong = true; //pgtry ulit kaso mali ang letra
		}
	}
}

using UnityEngine;

/// <summary>
/// Attached to each answer box; a tap puts the letter back among the choices and empties the box.
/// </summary>
public class bgt2_12_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	private string obj_mat;
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	void OnMouseDown(){
		// The choice object to restore is found by the first letter of the box material name.
		obj_mat = renderer.material.name.Substring (0,1);
		if(!renderer.material.name.StartsWith("empty_box")){
			
			// There are two "n" choices, named "n" and "n1"; if "n" is still showing, the hidden
			// one must be "n1".
			if(obj_mat == "n"){
				if(GameObject.Find (obj_mat).renderer.enabled){
					GameObject.Find (obj_mat + "1").renderer.enabled = true;
					GameObject.Find (obj_mat + "1").collider.enabled = true;
				
					renderer.material = emptybox;
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
				
					renderer.material = emptybox;
				}
			}
			else{
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				
				renderer.material = emptybox;
			}
			
			// Clearing a box allows the wrong or correct sound to play again on the next full
			// answer.
			bgt2_12.audio_wrong = true;
		}
	}
}

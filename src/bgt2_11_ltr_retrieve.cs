using UnityEngine;

/// <summary>
/// Attached to each answer box; a tap puts the letter back among the choices and empties the box.
/// </summary>
public class bgt2_11_ltr_retrieve : MonoBehaviour {
	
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
			
			// No letter repeats in this answer, so each choice has a single tile named after it.
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			
			renderer.material = emptybox;
			
			// Clearing a box allows the wrong or correct sound to play again on the next full
			// answer.
			bgt2_11.audio_wrong = true;
		}
	}
}

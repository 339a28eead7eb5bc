using UnityEngine;

/// <summary>
/// On a filled tile: empties it and shows the choice again.
/// </summary>
public class bgt5_22_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// The choice object is found by the first letter of the tile's material name, so each
		// choice must be named by its single letter.
		obj_mat = this.gameObject.renderer.material.name.Substring (0, 1); //pgkuha ng texture name para sa next na gagawin
		
		//pag naplakan ang letra na nakalagay na sa word
		if (!this.gameObject.renderer.material.name.StartsWith ("empty_box")) { 			
			//tawagon ang kapalit na texture para sa napindot na texture
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			
			//alisin ang sulod nitong box
			this.gameObject.renderer.material = emptybox;

			// Allows the wrong and correct sounds to play again on the next full attempt.
			bgt5_22.audio_wrong = true; //pgtry ulit kaso mali ang letra
		}
	}
}

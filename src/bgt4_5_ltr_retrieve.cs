/*
 * Answer slot. Pressing a filled slot gives its letter back to the choice object named after the
 * material's first character, resets the slot to emptybox and re-arms the answer sounds.
 */
using UnityEngine;

public class bgt4_5_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	void Start () {
		
	}
	
	void Update () {

	}

	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			if(obj_mat == "u"){//if obj_mat = U, check U and U1
				if(GameObject.Find(obj_mat).renderer.enabled){
					// When "u" is already showing, the second choice "u1" is restored instead.
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			
			// Lets bgt4_5 play a correct or wrong sound on the next full attempt.
			bgt4_5.audio_wrong = true;
		}
	}
}

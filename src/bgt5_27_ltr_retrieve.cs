/*
 * Clicking a filled answer box shows again the choice object named by the box's first
 * material-name letter, empties the box and re-arms the wrong-answer check.
 */
using UnityEngine;
 
public class bgt5_27_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	
    void Start() {
    }
	
    void Update() {
    }
	
    void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt5_27.audio_wrong = true;
		}
	}
}

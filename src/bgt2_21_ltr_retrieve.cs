/*
 * Clicking a filled box empties it and shows again the tile named by its first letter. It then
 * sets bgt2_21.audio_wrong so the wrong check and correct sound work again.
 */
using UnityEngine;

public class bgt2_21_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	void Start () {
	}
	
	void Update () {
	
	}
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			// Letter a has tiles a, a1 and a2: the first hidden of a and a1 is shown, else a2;
			// GameObject.Find still finds them because only their renderers are off.
			if(obj_mat == "a"){
				if(GameObject.Find(obj_mat + "").renderer.enabled == true){
					if(GameObject.Find(obj_mat + "1").renderer.enabled == true){
						GameObject.Find(obj_mat + "2").renderer.enabled = true;
						GameObject.Find(obj_mat + "2").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}else{
						GameObject.Find(obj_mat + "1").renderer.enabled = true;
						GameObject.Find(obj_mat + "1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
				}else{
					GameObject.Find(obj_mat + "").renderer.enabled = true;
					GameObject.Find(obj_mat + "").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}else{
				GameObject.Find(obj_mat + "").renderer.enabled = true;
				GameObject.Find(obj_mat + "").collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			bgt2_21.audio_wrong = true;
		}
	}
}

/*
 * Clicking a filled answer box sends its letter back to a choice object named by the material's
 * first character. The box is reset to emptybox and audio_wrong is set again. Letters with several
 * choice objects restore the next one that is still hidden.
 */
using UnityEngine;

public class bgt2_15_ltr_retrieve : MonoBehaviour {

	public  Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnMouseDown(){
		
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box")){

			// "g" has two choice objects, "g" and "g1". If "g" is already showing, the letter goes
			// back to "g1". Choices are hidden only by disabling their renderer, so
			// GameObject.Find can still locate them.
			if(obj_mat == "g"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}else if(obj_mat == "a"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					if(GameObject.Find(obj_mat+"1").renderer.enabled == true){
						GameObject.Find(obj_mat+"2").renderer.enabled = true;
						GameObject.Find(obj_mat+"2").collider.enabled = true;
						this.gameObject.renderer.material = emptybox;
					}else{
						GameObject.Find(obj_mat+"1").renderer.enabled = true;
						GameObject.Find(obj_mat+"1").collider.enabled = true;
						this.gameObject.renderer.material = emptybox;
					}
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			
			bgt2_15.audio_wrong = true;
		}
	}
}

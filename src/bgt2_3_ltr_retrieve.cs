/// <summary>
/// Clicking a filled slot shows its piece again: the first character of the slot's material is the
/// name of the choice object to enable. For "a", "a1" is enabled instead when "a" is already
/// visible. The slot returns to the empty material, and bgt2_3.audio_wrong is set so a wrong or
/// correct answer is detected again.
/// </summary>
public class bgt2_3_ltr_retrieve : UnityEngine.MonoBehaviour {
	public UnityEngine.Material emptybox;
	string obj_mat;
    
	void Start() {
	    
	}

	void Update() {
	   
	}

	void OnMouseDown() {
		obj_mat = this.gameObject.renderer.material.name.Substring (0, 1);


		if (!this.gameObject.renderer.material.name.StartsWith ("empty_box")) {

			if(obj_mat == "a"){

				if(UnityEngine.GameObject.Find(obj_mat).renderer.enabled){
				UnityEngine.GameObject.Find (obj_mat + "1").renderer.enabled = true;
				UnityEngine.GameObject.Find (obj_mat + "1").collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			else{
				UnityEngine.GameObject.Find (obj_mat).renderer.enabled = true;
				UnityEngine.GameObject.Find (obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			                       }
			                       }
			else{
				UnityEngine.GameObject.Find (obj_mat).renderer.enabled = true;
				UnityEngine.GameObject.Find (obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			    }
		
		bgt2_3.audio_wrong=true;
		}
	}
}

/// <summary>
/// Clicking a filled slot returns its piece: the slot material's first character names the choice
/// object to show and enable again. For "a", the object "a1" is used when "a" is already visible.
/// The slot then gets the empty material, and bgt2_30.audio_wrong is set so bgt2_30's answer checks
/// can run again.
/// </summary>
public class bgt2_30_ltr_retrieve : UnityEngine.MonoBehaviour {
	public UnityEngine.Material emptybox;
	string obj_mat;
    
	void Start() {
	    
	}

	void Update() {
	   
	}

	void OnMouseDown() {
        obj_mat = this.gameObject.renderer.material.name.Substring(0, 1);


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
		
		bgt2_30.audio_wrong=true;
        }
	}
}

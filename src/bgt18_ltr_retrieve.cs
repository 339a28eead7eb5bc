using UnityEngine;
using System.Data;

public class bgt18_ltr_retrieve : MonoBehaviour {
		public Material emptybox;
		
		private string obj_mat;
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}
		
		void OnMouseDown(){
		
		// The first character of the slot's material names the choice object to bring back.
		obj_mat = (this.gameObject.renderer.material).name.Substring(0,1);
		
		if(!(this.gameObject.renderer.material).name.StartsWith("empty_box")) {
			
		// For "l" there are three copies, l, l1 and l2, and the first hidden one among them is
		// shown again.
		if(obj_mat == "l") {
			if(GameObject.Find(obj_mat).renderer.enabled) {
				if(GameObject.Find(obj_mat + "1").renderer.enabled) {
					GameObject.Find(obj_mat + "2").renderer.enabled = true;
					GameObject.Find(obj_mat + "2").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				else {
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
		   }
		else if(obj_mat == "o") {
			if(GameObject.Find(obj_mat).renderer.enabled) {
				GameObject.Find(obj_mat + "1").renderer.enabled = true;
				GameObject.Find(obj_mat + "1").collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;			
			}
		}
		else if(obj_mat == "p") {
			if(GameObject.Find(obj_mat).renderer.enabled) {
				GameObject.Find(obj_mat + "1").renderer.enabled = true;
				GameObject.Find(obj_mat + "1").collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;			
			}
		}
		else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			// Lets bgt18 play the wrong sound and reset the row again once all slots are full.
			bgt18.audio_wrong = true;
		  }
		}
}

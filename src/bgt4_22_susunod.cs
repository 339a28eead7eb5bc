/*
 * Next button: on release it re-arms bgt4_22.audio_wrong and loads the scene
 * lvl{level}_bugtong{bugtong_nxt} from bgt4_22's static fields.
 */
using UnityEngine;

public class bgt4_22_susunod : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		
		private float bugtong_id;

		void OnMouseDown(){
				gameObject.renderer.material.mainTexture = clicked;
		}

		void OnMouseUp(){		
				gameObject.renderer.material.mainTexture = unclicked;
				bgt4_22.audio_wrong = true;
				
				Application.LoadLevel("lvl" + bgt4_22.level + "_bugtong" + bgt4_22.bugtong_nxt);
		}
}

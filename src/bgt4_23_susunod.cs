/*
 * Next button: on release it re-arms bgt4_23.audio_wrong and loads the puzzle bgt4_23.rand stored
 * in bugtong_nxt.
 */
using UnityEngine;

public class bgt4_23_susunod : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		
		private float bugtong_id;

		void OnMouseDown(){
				gameObject.renderer.material.mainTexture = clicked;
		}

		void OnMouseUp(){		
				gameObject.renderer.material.mainTexture = unclicked;
				bgt4_23.audio_wrong = true;
				
				Application.LoadLevel("lvl" + bgt4_23.level + "_bugtong" + bgt4_23.bugtong_nxt);
		}
}

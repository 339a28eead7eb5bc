using UnityEngine;
using System.Data;
using Mono.Data.SqliteClient;

public class bgt17_susunod : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		private float bugtong_id;
		
		void OnMouseDown(){
		
		renderer.material.mainTexture = clicked;
		
		}

		void OnMouseUp(){
		
			renderer.material.mainTexture = unclicked;
			
			// Reset so the next scene can play its correct or wrong sound again.
			bgt17.audio_wrong = true;
			Application.LoadLevel("lvl" + bgt17.level + "_bugtong" + bgt17.bugtong_nxt);
		}
}

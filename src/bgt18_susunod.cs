using UnityEngine;
using System.Data;
using Mono.Data.SqliteClient;

public class bgt18_susunod : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		private float bugtong_id;
		
		void OnMouseDown(){
		
		renderer.material.mainTexture = clicked;
		
		}

		void OnMouseUp(){
		
			renderer.material.mainTexture = unclicked;
			
			// Reset so the next scene can play its correct or wrong sound again.
			bgt18.audio_wrong = true;
			Application.LoadLevel("lvl" + bgt18.level + "_bugtong" + bgt18.bugtong_nxt);
		}
}

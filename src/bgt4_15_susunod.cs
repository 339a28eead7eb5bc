/*
 * Next button: on release it sets bgt4_15.audio_wrong back to true and loads the scene for
 * bgt4_15.bugtong_nxt, for example lvl4_bugtong9 when that id is 9.
 */
using UnityEngine;

public class bgt4_15_susunod : MonoBehaviour
{
		public Texture clicked;
		public Texture unclicked;
		
		float bugtong_id; 

		void OnMouseDown ()
		{
				gameObject.renderer.material.mainTexture = clicked;
		}
	
		void OnMouseUp ()
		{
				gameObject.renderer.material.mainTexture = unclicked;

				bgt4_15.audio_wrong = true;

				Application.LoadLevel ("lvl" + bgt4_15.level + "_bugtong" + bgt4_15.bugtong_nxt);
		}
}

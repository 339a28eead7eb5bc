/*
 * Next button: on release it sets bgt4_14.audio_wrong back to true and loads the scene for
 * bgt4_14.bugtong_nxt, for example lvl4_bugtong9 for id 9 on level 4.
 */
using UnityEngine;

public class bgt4_14_susunod : MonoBehaviour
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

				bgt4_14.audio_wrong = true;

				Application.LoadLevel ("lvl" + bgt4_14.level + "_bugtong" + bgt4_14.bugtong_nxt);
		}
}

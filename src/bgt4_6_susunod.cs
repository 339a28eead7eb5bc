/*
 * Next button: on release it sets bgt4_6.audio_wrong and loads the scene built from bgt4_6.level
 * and bgt4_6.bugtong_nxt, such as lvl4_bugtong12.
 */
using UnityEngine;

public class bgt4_6_susunod : MonoBehaviour 
{
		public Texture clicked;
		public Texture unclicked;
		private float bugtong_id;

		void OnMouseDown()
		{
				renderer.material .mainTexture = clicked;
		}
		void OnMouseUp()
		{
				renderer.material .mainTexture = unclicked;
				bgt4_6.audio_wrong = true;
				Application.LoadLevel("lvl"+bgt4_6.level+"_bugtong"+bgt4_6.bugtong_nxt+"");
		}
}

/*
 * Next button: release restores the unclicked texture, sets bgt2_22.audio_wrong and loads the
 * scene for bgt2_22.bugtong_nxt, such as lvl2_bugtong9 for level 2 and id 9.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_22_susunod : MonoBehaviour {
	
	  public Texture clicked;
	  public Texture unclicked;
	  private float bugtong_id;
	
	
	 void OnMouseDown(){
	     	gameObject.renderer.material.mainTexture = clicked;
	
	 }
	
	 void OnMouseUp() {
	     	gameObject.renderer.material.mainTexture = unclicked;
		bgt2_22.audio_wrong = true;
		Application.LoadLevel ("lvl" + bgt2_22.level + "_bugtong"+ bgt2_22.bugtong_nxt +"");
	 }
}

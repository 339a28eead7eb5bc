/*
 * Next button. On release it re-arms audio_wrong and loads the scene of the riddle chosen earlier
 * in bgt5_24's chkBgtNum, for example "lvl5_bugtong31" when bugtong_nxt is 31.
 */
using UnityEngine;

public class bgt5_24_susunod : MonoBehaviour {
    public Texture clicked;
    public Texture unclicked;
    private float bugtong_id;
	
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked as Texture;
	}
	
	void OnMouseUp (){
		gameObject.renderer.material.mainTexture = unclicked as Texture;
		bgt5_24.audio_wrong = true;
        Application.LoadLevel("lvl" + bgt5_24.level + "_bugtong" + bgt5_24.bugtong_nxt);	
	}
}

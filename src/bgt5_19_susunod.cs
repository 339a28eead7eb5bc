/*
 * The next-riddle button. It re-arms audio_wrong and loads the scene of bugtong_nxt, which the
 * scene script chose and registered when the answer was solved.
 */
using UnityEngine;

public class bgt5_19_susunod : MonoBehaviour
{
    public Texture clicked;
    public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt5_19.audio_wrong = true;
        Application.LoadLevel("lvl" + bgt5_19.level + "_bugtong" + bgt5_19.bugtong_nxt);
	}
}

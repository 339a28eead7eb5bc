using UnityEngine;
 
public class bgt3_1_susunod : MonoBehaviour {
	
	public Texture clicked;
    public Texture unclicked;
	private float bugtong_id;

    void OnMouseDown()
    {
      this.gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
      this.gameObject.renderer.material.mainTexture = unclicked;		
		bgt3_1.audio_wrong = true;
		// bugtong_nxt must already be set by sunod when the riddle was solved.
		Application.LoadLevel("lvl"+bgt3_1.level+"_bugtong"+bgt3_1.bugtong_nxt);
    }
}

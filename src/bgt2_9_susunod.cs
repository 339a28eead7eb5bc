using UnityEngine;
 
public class bgt2_9_susunod : MonoBehaviour {
	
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
		bgt2_9.audio_wrong = true;
		// bugtong_nxt must already be set by the riddle's answer handling, which picks and records
		// the next riddle.
		Application.LoadLevel("lvl"+bgt2_9.level+"_bugtong"+bgt2_9.bugtong_nxt);
    }
}

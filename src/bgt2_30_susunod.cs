/// <summary>
/// Loads the scene for the id chosen on solving, such as "lvl2_bugtong17", after setting
/// bgt2_30.audio_wrong again for that scene.
/// </summary>
public class bgt2_30_susunod : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture clicked;
	public UnityEngine.Texture unclicked;
    float bugtong_id;
   
 	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt2_30.audio_wrong = true;

		UnityEngine.Application.LoadLevel("lvl"+bgt2_30.level+"_bugtong"+bgt2_30.bugtong_nxt);
	}
}

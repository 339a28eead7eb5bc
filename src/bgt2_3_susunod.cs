/// <summary>
/// Loads the scene for bgt2_3.bugtong_nxt, the id that rand chose on solving, after setting
/// audio_wrong again for the next puzzle.
/// </summary>
public class bgt2_3_susunod : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture clicked;
	public UnityEngine.Texture unclicked;
    float bugtong_id;

	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt2_3.audio_wrong = true;

		UnityEngine.Application.LoadLevel("lvl"+bgt2_3.level+"_bugtong"+bgt2_3.bugtong_nxt);
	}
}

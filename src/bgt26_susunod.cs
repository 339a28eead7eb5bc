using UnityEngine;

public class bgt26_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	float bugtong_id;
	
	void OnMouseDown() {												//Function kapag nadindot yung button
		gameObject.renderer.material.mainTexture = clicked;				//Gaamit ka to mag palit ng button image na pressed na (kagaya dunsa package na may on/ off)
	}
	
	/// <summary>
	/// Loads the riddle that sunod chose into bgt26.bugtong_nxt and re-arms the wrong-answer sound.
	/// </summary>
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;			//Eto naman gagamitin mong ized button image ulit
		bgt26.audio_wrong=true;
		Application.LoadLevel("lvl"+bgt26.level+"_bugtong"+bgt26.bugtong_nxt);
	}
}

using UnityEngine;

public class bgt25_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	float bugtong_id;

	void OnMouseDown() {												//Function kapag nadindot yung button
		gameObject.renderer.material.mainTexture = clicked;				//Gaamit ka to mag palit ng button image na pressed na (kagaya dunsa package na may on/ off)
	}
	
	/// <summary>
	/// Loads the riddle that bgt25.bugtong_nxt holds and re-arms the wrong-answer sound for that
	/// scene.
	/// </summary>
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;			//Eto naman gagamitin mong ized button image ulit
		bgt25.audio_wrong=true;
		Application.LoadLevel("lvl"+bgt25.level+"_bugtong"+bgt25.bugtong_nxt);
	}
}

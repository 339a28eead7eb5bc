using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_17_susunod: MonoBehaviour
{
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture
	
	float bugtong_id;
	
	//==================================================
	void OnMouseDown()
	{
		//Set obj_about texture to clicked texture
		renderer.material.mainTexture = clicked;
	}
	//==================================================
	void OnMouseUp()
	{
		//Set current texture to unclicked texture
		renderer.material.mainTexture = unclicked;
		
		// Re-arms the answer sound for the next scene.
		bgt3_17.audio_wrong = true;

			
			// bugtong_nxt was chosen and given a score row by bgt3_18.sunod when the answer was
			// right.
			Application.LoadLevel("lvl"+bgt3_17.level+"_bugtong"+bgt3_17.bugtong_nxt);
		
	}

}

using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_18_susunod: MonoBehaviour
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
		bgt3_18.audio_wrong = true;

			
			// The next riddle is the one sunod picked after the correct answer.
			Application.LoadLevel("lvl"+bgt3_18.level+"_bugtong"+bgt3_18.bugtong_nxt);
		
	}

}

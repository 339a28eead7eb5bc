/*
 * Spends 4 coins to hide the first still-visible object in ltr_uncheck and make it unclickable,
 * then saves the new coin count.
 */
using UnityEngine;

public class bgt27_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject [] ltr_uncheck = new GameObject[3];
	
	void Start () {
		
	}

	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
		
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt27.num_coin >= 4)
		{
			for(int a=0; a<=ltr_uncheck.Length-1; a++)
			{
				if(ltr_uncheck[a].renderer.enabled == true)
				{
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;
					// Jumping a to the last index stops after one object, so each click hides and
					// charges once. With none visible, nothing is charged.
					a = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt27.num_coin -= 4;
					db.OpenDB("bugtong.db"); 
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt27.num_coin+" where profile_id = "+bgt27.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

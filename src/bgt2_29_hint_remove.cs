/*
 * Removal hint: for 4 coins, it hides the first still-visible object in ltr_uncheck, removes its
 * collider and saves the lowered coin count.
 */
using UnityEngine;

public class bgt2_29_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	
	public GameObject[] ltr_uncheck = new GameObject[4];
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt2_29.num_coin>=4)
		{
			for(int j=0;j<=ltr_uncheck.Length-1;j++)
			{
				// renderer.renderer is the same renderer. Setting j to the last index stops after
				// one object, and no coins are taken if none is visible.
				if(ltr_uncheck[j].renderer.renderer.enabled==true)
				{
					ltr_uncheck[j].renderer.enabled=false;
					ltr_uncheck[j].collider.enabled=false;
					
					j=ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2_29.num_coin-=4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_29.num_coin+" where profile_id = "+bgt2_29.profile_id+"");
					db.CloseDB();
				}
				
			}
		}
	}
}

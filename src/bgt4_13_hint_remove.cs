/*
 * A button that, for 4 coins, hides and disables the first still-visible tile in ltr_uncheck and
 * saves the new coin total. If no tile is visible, nothing is charged.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_13_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[8];
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
		
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		if(bgt4_13.num_coin >= 4) {
			
			for (int i = 0; i <= (ltr_uncheck.Length - 1); i++)
			{
				if((ltr_uncheck[i].renderer).renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop after this pass, so each press removes one tile.
					i = ltr_uncheck.Length - 1;
					
					
					dbAccess db = GetComponent<dbAccess>();
					// Updates the shared count and then writes that same value as remaining
					// points.
					bgt4_13.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_13.num_coin+" where profile_id = "+bgt4_13.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

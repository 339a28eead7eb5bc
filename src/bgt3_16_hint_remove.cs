/*
 * On release, with at least 4 coins, hides and disables the first still-visible tile in
 * ltr_uncheck, charges 4 coins and writes the new count to the active profile.
 */
using UnityEngine;

public class bgt3_16_hint_remove : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[7];
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt3_16.num_coin >= 4){
			for (int i=0; i<=ltr_uncheck.Length-1;i++){
				if (ltr_uncheck[i].renderer.enabled){
					ltr_uncheck[i].collider.enabled = false;
					ltr_uncheck[i].renderer.enabled = false;
					// Ends the loop after this tile, so one click removes one tile; if every tile
					// is already hidden, nothing is charged.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_16.num_coin = bgt3_16.num_coin-4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_16.num_coin+" where profile_id = "+bgt3_16.profile_id+"");
					db.CloseDB();
						
				}
			}
		}
	}
}

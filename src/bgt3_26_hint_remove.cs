/*
 * Removes a wrong choice. On release, with at least 4 coins, it hides and disables the first
 * visible tile in ltr_uncheck, deducts 4 coins and saves the new count for the profile.
 */
using UnityEngine;

public class bgt3_26_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if (bgt3_26.num_coin >= 4){
			for (int a = 0; a <= ltr_uncheck.Length-1; a++){
				if (ltr_uncheck[a].renderer.enabled == true){
					ltr_uncheck[a].collider.enabled = false;
					ltr_uncheck[a].renderer.enabled = false;
					// This ends the loop after one tile. With no tile visible, no coins are taken.
					a = ltr_uncheck.Length-1;
					dbAccess db = (dbAccess) GetComponent (typeof (dbAccess));
					bgt3_26.num_coin = bgt3_26.num_coin - 4 ;
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_26.num_coin+" where profile_id = "+bgt3_26.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

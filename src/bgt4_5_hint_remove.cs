/*
 * Removal button. On release with at least 4 coins, it hides and disables the first still-visible
 * object in ltr_uncheck, charges 4 coins and writes the new balance to the active profile.
 */
using UnityEngine;

public class bgt4_5_hint_remove : MonoBehaviour {

	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[7];

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if(bgt4_5.num_coin >= 4){
		
			for(int i = 0; i <= ltr_uncheck.Length - 1; i++){
				if(ltr_uncheck[i].renderer.enabled) {
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// Ends the loop after this pass, so each press removes at most one object and
					// costs at most 4 coins.
					i = ltr_uncheck.Length - 1;

					dbAccess db = GetComponent<dbAccess>();
					bgt4_5.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_5.num_coin + " where profile_id = " + bgt4_5.profile_id + "" );
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * On release with at least 4 coins, this hides and disables the first still-visible object in
 * ltr_uncheck and charges 4 coins. If none is visible, nothing is charged.
 */
using UnityEngine;

public class bgt2_21_hint_remove : MonoBehaviour {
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
		if(bgt2_21.num_coin >= 4){
			for(int x = 0; x <= ltr_uncheck.Length-1; x++){
				if(ltr_uncheck[x].renderer.renderer.enabled){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Setting x to the last index ends the loop after this single object.
					x = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_21.num_coin-=4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_21.num_coin + " where profile_id = " + bgt2_21.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * Implements the remove-letter button. For 4 coins it hides and disables the first still-visible
 * object in ltr_uncheck, in array order, and saves the reduced count. With fewer than 4 coins it
 * only restores its texture.
 */
using UnityEngine;

public class bgt3_19_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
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
		
		if(bgt3_19.num_coin >= 4){
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].collider.enabled = false;
					ltr_uncheck[i].renderer.enabled = false;
					// Ends the loop, so one press removes one letter.
					i = ltr_uncheck.Length-1;
					dbAccess db = this.GetComponent("dbAccess") as dbAccess;
					bgt3_19.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_19.num_coin+" where profile_id = "+bgt3_19.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * On release, if the player has at least 4 coins, fills the first empty answer box with the
 * correct letter's material from ltr_check. It locks that box and moves the matching choice
 * off-screen. It records the choice name in hint, charges 4 coins and saves the balance.
 */
using UnityEngine;

public class bgt2_12_hint_add : MonoBehaviour {
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public Texture clicked, unclicked;
	public static string[] hint = new string[5];
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if(bgt2_12.num_coin >= 4){
			for(int i=0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring (0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// With its collider off, the box can't be cleared by a tap or by the
					// wrong-answer reset.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);//disable letter in choices
					hint[i] = ltr_check[i].gameObject.name;
					// This ends the loop after the first empty box, so one press reveals one
					// letter.
					i = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2_12.num_coin -= 4;
					db.OpenDB("bugtong.db");		
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_12.num_coin + " where profile_id = " + bgt2_12.profile_id + "");
					db.CloseDB();
				}
			}
			// This runs on every paid press, even when no box was empty, and it has no upper limit
			// here.
			bgt2_12_ltr_click.counter ++;
		}
	}
}

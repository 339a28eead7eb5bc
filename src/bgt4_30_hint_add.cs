/*
 * Hint button for the bgt4_30 puzzle: on release, with at least 4 coins, fills the first empty
 * slot with its correct letter from ltr_check, locks that slot and charges 4 coins, saving the
 * balance.
 */
using UnityEngine;

public class bgt4_30_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	public static string[] hint = new string[6];
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt4_30.num_coin >= 4){
			for(int i=0; i<=ltr.Length-1; i++){
				// Setting i to the last index ends the loop after the first empty slot, so one
				// press reveals one letter; with no empty slot nothing is charged.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// A disabled collider marks the slot as hint-filled, so the wrong-answer reset
					// skips it and it cannot be clicked.
					ltr[i].collider.enabled = false;
					// Moves the matching choice tile out of view.
					ltr_check[i].transform.position = new Vector3(100f,100f,0);
					hint[i] = ltr_check[i].gameObject.name;
					i=ltr.Length-1;
					//UPDATE BALANCE
					dbAccess dbAccess = GetComponent<dbAccess>();
					bgt4_30.num_coin = bgt4_30.num_coin-4;
					dbAccess.OpenDB("bugtong.db");
					dbAccess.BasicQuery("update player_profile set profile_remain_points = "+bgt4_30.num_coin+" where profile_id = "+bgt4_30.profile_id+"");
					dbAccess.CloseDB();
				}
			}
			// Incremented whenever the balance is at least 4, even if no slot was empty.
			bgt4_30_ltr_click.counter ++;
		}
	}
}

/*
 * Implements the hint button. When the player has at least 4 coins, a release fills the first
 * empty tile with its correct letter, locks that tile and charges 4 coins. The new count is saved
 * to the active profile.
 */
using UnityEngine;

public class bgt3_18_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	
	public static string[] hint = new string[7];

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt3_18.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					// ltr_check[i] holds the correct letter for tile i. Turning off the tile's
					// collider keeps letter retrieval and the wrong-answer reset from touching it.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop after this tile, so one press
					// fills one tile.
					i = ltr.Length-1;
					dbAccess db = this.GetComponent("dbAccess") as dbAccess;
					bgt3_18.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_18.num_coin+" where profile_id = "+bgt3_18.profile_id+"");
					db.CloseDB();
				}
			}
			// Increments whenever the coins suffice, even if no tile was empty.
			bgt3_18_ltr_click.counter++;
		}
	}
}

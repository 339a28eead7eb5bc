/*
 * Implements the hint button for riddle 2 with six tiles. When the player has at least 4 coins, a
 * release fills the first empty tile with its correct letter, locks that tile and charges 4 coins.
 * The new count is saved to the active profile.
 */
using UnityEngine;

public class bgt3_2_hint_add : MonoBehaviour {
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
		if(bgt3_2.num_coin >= 4){
			for(int i = 0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					// ltr_check[i] holds the correct letter for tile i. The tile's collider is
					// turned off so retrieval and the wrong-answer reset leave it alone.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop, so one press fills one tile.
					i = ltr.Length-1;
					dbAccess db = this.GetComponent("dbAccess") as dbAccess;
					bgt3_2.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_2.num_coin+" where profile_id = "+bgt3_2.profile_id+"");
					db.CloseDB();
				}
			}
			// Increments whenever the coins suffice, even if no tile was empty.
			bgt3_2_ltr_click.counter++;
		}
	}
}

/*
 * Hint button. On release, if the player has at least 4 coins, it puts the correct letter from
 * ltr_check into the first empty answer slot, locks that slot, charges 4 coins and saves the new
 * balance.
 */
using UnityEngine;

public class bgt4_5_hint_add : MonoBehaviour {

	public Texture clicked, unclicked;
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
		
		if(bgt4_5.num_coin >= 4){
			for(int i = 0; i <= ltr.Length - 1; i++){
				if(ltr[i].renderer.material.name.Substring (0, 9) == "empty_box"){
					ltr [i].renderer.material = ltr_check [i].renderer.material;
					// With its collider disabled, the hinted letter survives wrong-answer clearing
					// and can no longer be pressed.
					ltr [i].collider.enabled = false;
					
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					
					// Setting i to the last index ends the loop after this pass, so one press
					// fills one slot. With slots 0 and 1 filled, only slot 2 is filled.
					i = ltr.Length - 1;

					dbAccess db = GetComponent<dbAccess>();
					bgt4_5.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_5.num_coin + " where profile_id = " + bgt4_5.profile_id + "" );
					db.CloseDB();

					
				}
			}

			// Raised whenever the coin check passes.
			bgt4_5_ltr_click.counter++;
		}
		
	}
}

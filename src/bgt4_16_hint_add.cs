/*
 * Hint button: for 4 coins, it fills the first empty answer slot with the material of the matching
 * ltr_check object, locks that slot, and saves the lower balance.
 */
using UnityEngine;

public class bgt4_16_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt4_16.num_coin >= 4) {
			for(int i = 0; i <= ltr.Length - 1; i++) {
				// Setting i to the last index below ends the loop, so only the first empty slot is
				// filled.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// With its collider off, the slot can't be clicked back, and bgt4_16's
					// wrong-guess reset leaves it filled.
					ltr[i].collider.enabled = false;
					
					 
					//move ltr_check of current clicked button
						ltr_check[i].transform.position = new Vector3(100,100,0);
					
					
					hint[i] = ltr_check[i].gameObject.name;
					
					i = ltr.Length - 1;
					
					
					dbAccess sq = GetComponent<dbAccess>();
					// E.g. 10 coins become 6, and the new balance is written to the profile row.
					bgt4_16.num_coin = bgt4_16.num_coin - 4;
					sq.OpenDB("bugtong.db");
					sq.BasicQuery("update player_profile set profile_remain_points = "+bgt4_16.num_coin+" where profile_id = "+bgt4_16.profile_id+"");
					sq.CloseDB();
					
				}
			}
			// Counted whenever the balance was at least 4, even if no slot was empty.
			bgt4_16_ltr_click.counter += 1;
		}
	}
}

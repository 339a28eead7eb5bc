/*
 * Buys one hint for 4 coins. On release it fills the first empty slot with the matching letter
 * from ltr_check, locks that slot, moves the source object away and stores the new coin count.
 */
using UnityEngine;

public class bgt4_8_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	public static string[] hint = new string[4];
	
	void Start () {
	
	}
	
	void Update () {
	}

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt4_8.num_coin >= 4){
			for(int i = 0 ; i <= (ltr.Length - 1) ; i++){
				// The disabled collider keeps a hint letter from being taken back or cleared by
				// the wrong-answer reset. Setting i to the last index ends the loop, so each click
				// fills one slot.
				if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name.ToString();
					
					i = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_8.num_coin = bgt4_8.num_coin - 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " +bgt4_8.num_coin+ " where profile_id = " +bgt4_8.profile_id+ "");
					
					db.CloseDB();
				}
			}
			// Counted whenever the coin check passes, whether or not a slot was filled.
			bgt4_8_ltr_click.counter ++;
		}
	}

}

/*
 * Sells a hint for 4 coins. Releasing the button fills the first empty answer slot with the
 * material of the ltr_check object at the same index, turns off that slot's collider, moves the
 * source letter out of view and saves the new coin count.
 */
using UnityEngine;

public class bgt4_21_hint_add : MonoBehaviour {
	
		public Texture clicked, unclicked;
		
		public static string[] hint = new string[5];
		
		public GameObject[] ltr = new GameObject[5];
		public GameObject[] ltr_check = new GameObject[5];
	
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
		
		// With fewer than 4 coins nothing changes; setting c to the last index ends the loop after
		// one filled slot, so one click costs 4 coins, e.g. 6 becomes 2.
		if (bgt4_21.num_coin >= 4){
			for (int c = 0; c <= ltr.Length -1; c++){
				if ((ltr[c].renderer.material.name).Substring(0,9) == "empty_box"){
					ltr[c].renderer.material = ltr_check[c].renderer.material;
					ltr[c].collider.enabled = false;
					ltr_check[c].transform.position = new Vector3(100, 100, 0);
					hint[c] = ltr_check[c].gameObject.name;
					c = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
		
						bgt4_21.num_coin = bgt4_21.num_coin - 4;
						db.OpenDB ("bugtong.db");
						db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_21.num_coin+" where profile_id = "+ bgt4_21.profile_id +"");
						db.CloseDB();
				}
			}
			
		// Counts the hint even when no slot was empty.
		bgt4_21_ltr_click.counter++;
		
		}
	}
}

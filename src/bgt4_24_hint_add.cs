/*
 * A hint button. On release, if the player has at least 4 coins, it fills the first empty slot
 * with the correct letter taken from ltr_check at the same index and locks that slot by disabling
 * its collider. It then moves the source letter off-screen, records its name in hint, takes 4
 * coins and saves the new total.
 */
using UnityEngine;

public class bgt4_24_hint_add : MonoBehaviour {
	
	public static string[] hint = new string[8];
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	public Texture clicked, unclicked;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt4_24.num_coin >= 4) {
			for (int ctr = 0; ctr <= ltr.Length - 1; ctr++) {
				if (ltr[ctr].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[ctr].renderer.material = ltr_check[ctr].renderer.material;
					ltr[ctr].collider.enabled = false;
					ltr_check[ctr].transform.position = new Vector3(100,100,0);
					hint[ctr] = ltr_check[ctr].gameObject.name;
					// Setting ctr to the last index ends the loop after the first empty slot, so
					// each press gives only one hint.
					ctr = ltr.Length - 1;

					dbAccess dba = GetComponent<dbAccess>();
					bgt4_24.num_coin = bgt4_24.num_coin - 4;
					dba.OpenDB("bugtong.db");
					dba.BasicQuery ("update player_profile set profile_remain_points = "+ bgt4_24.num_coin +" where profile_id = "+ bgt4_24.profile_id +"");
					dba.CloseDB();
				}
			}
			// This runs whenever the coin check passes, even if no slot was empty.
			bgt4_24_ltr_click.counter = bgt4_24_ltr_click.counter + 1;
		}

	}
}

/*
 * Hint button for riddle 16. On release, if at least 4 coins remain, the first empty answer slot
 * takes the material of the ltr_check entry at the same index and its collider is turned off. That
 * tile is moved far off screen and its name is stored in hint. Then 4 coins are taken from
 * bgt5_16.num_coin and the new count is saved to the profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_16_hint_add : MonoBehaviour {
//	tips
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];

	public static string[] hint = new string[6];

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

		if (bgt5_16.num_coin >= 4) {
		
			for (var a = 0; a <= ltr.Length-1; a++) {
				if (ltr[a].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					// The wrong-answer reset skips slots whose collider is off, so the hint letter
					// stays in place.
					ltr[a].collider.enabled = false;

					ltr_check[a].transform.position = new Vector3(100,100,0);

					hint[a] = ltr_check[a].gameObject.name;

					// Ends the loop so that one press fills only one slot.
					a = ltr.Length-1;

					dbAccess db = gameObject.GetComponent<dbAccess>();

					bgt5_16.num_coin = bgt5_16.num_coin - 4;

					db.OpenDB("bugtong.db");

					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_16.num_coin + " where profile_id = " + bgt5_16.profile_id + "");
		
					db.CloseDB();

				}
				
			}
			bgt5_16_ltr_click.counter ++;
		}
	}
}

/*
 * Hint button for riddle 17. On release, with at least 4 coins, it fills the first empty slot of
 * eight with the material of the same-index ltr_check tile and locks that slot by turning its
 * collider off. The tile is moved to (100,100,0) and its name is recorded in hint. Finally, 4
 * coins are taken from bgt5_17.num_coin and the remaining count is written to the active profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_17_hint_add : MonoBehaviour {
//	tips
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];

	public static string[] hint = new string[8];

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

		if (bgt5_17.num_coin >= 4) {
		
			for (var a = 0; a <= ltr.Length-1; a++) {
				if (ltr[a].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					// The disabled collider makes the wrong-answer reset leave this letter in
					// place.
					ltr[a].collider.enabled = false;

					ltr_check[a].transform.position = new Vector3(100,100,0);

					hint[a] = ltr_check[a].gameObject.name;

					// Ends the loop so that one press fills only one slot.
					a = ltr.Length-1;

					dbAccess db = gameObject.GetComponent<dbAccess>();

					bgt5_17.num_coin = bgt5_17.num_coin - 4;

					db.OpenDB("bugtong.db");

					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_17.num_coin + " where profile_id = " + bgt5_17.profile_id + "");
		
					db.CloseDB();

				}
				
			}
			bgt5_17_ltr_click.counter ++;
		}
	}
}

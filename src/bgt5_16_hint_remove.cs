/*
 * Remove-letter button. On release, with at least 4 coins, the first visible tile in ltr_uncheck
 * is hidden and made unclickable. Then 4 coins are taken from bgt5_16.num_coin and the new count
 * is saved to the active profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_16_hint_remove : MonoBehaviour {
//	tips

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];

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
			for (var a = 0; a <= ltr_uncheck.Length-1; a++) {
				if (ltr_uncheck[a].renderer.enabled == true) {
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;

					// Ends the loop so only one tile is removed per press.
					a = ltr_uncheck.Length-1;

					dbAccess db = gameObject.GetComponent<dbAccess>();

					bgt5_16.num_coin = (bgt5_16.num_coin - 4);

					db.OpenDB("bugtong.db");

					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_16.num_coin + " where profile_id = " + bgt5_16.profile_id + "");

					db.CloseDB();
				}
				
			}
		}

	}
}

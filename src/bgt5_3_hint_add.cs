/*
 * On release, if the player has at least 4 coins, fills the first empty slot with the correct
 * letter's material taken from the matching ltr_check object. It then locks that slot by disabling
 * its collider, moves the source object out of view, records its name in hint, and deducts 4 coins
 * both in memory and in the profile row.
 */
using UnityEngine;

public class bgt5_3_hint_add : MonoBehaviour {
	public static string[] hint = new string[9];
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] ltr_check = new GameObject[9];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture =clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt5_3.num_coin >= 4) {
			for (int i = 0; i <= (ltr.Length)-1; i++) {
				if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
					ltr [i].renderer.material = ltr_check [i].renderer.material;
					ltr [i].collider.enabled = false;
					ltr_check [i].transform.position = new Vector3 (100, 100, 0);
					hint[i] = ltr_check [i].gameObject.name;
					// Setting i to the last index ends the loop, so each click fills at most one
					// slot.
					i = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess> ();
					bgt5_3.num_coin -= 4;
					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt5_3.num_coin + " where profile_id = " + bgt5_3.profile_id + "");
					db.CloseDB ();
				}
			}
			// The shared click counter is incremented whenever the player can afford a hint, even
			// if no slot was empty.
			bgt5_3_ltr_click.counter++;
		}
	}
}

/*
 * On release, if the player has at least 4 coins, hides and disables the first visible tile in
 * ltr_uncheck and writes the reduced coin total to the profile.
 */
using UnityEngine;

public class bgt5_3_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[9];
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
		gameObject.renderer.material.mainTexture =unclicked;
		if (bgt5_3.num_coin >= 4) {
			for (int i = 0; i <= (ltr_uncheck.Length) - 1; i++) {			
				if (ltr_uncheck [i].renderer.enabled) {
					ltr_uncheck [i].renderer.enabled = false;
					ltr_uncheck [i].collider.enabled = false;
					// Setting i to the last index stops after one tile; if no tile is visible, no
					// coins are taken.
					i=ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess> ();
					bgt5_3.num_coin -= 4;
					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt5_3.num_coin + " where profile_id = " + bgt5_3.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}

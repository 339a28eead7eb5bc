/*
 * A remove-letter button. For 4 coins, it hides and disables the first still-visible object in
 * ltr_uncheck and saves the reduced coin total to the player profile.
 */
using UnityEngine;

public class bgt4_24_hint_remove : MonoBehaviour {
	
	public GameObject[] ltr_uncheck = new GameObject[8];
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
			for (int ctr = 0; ctr <= ltr_uncheck.Length - 1; ctr++) {
				if (ltr_uncheck[ctr].renderer.renderer.enabled) {
					ltr_uncheck[ctr].renderer.enabled = false;
					ltr_uncheck[ctr].collider.enabled = false;
					// Stops the loop after the first visible object, so each press removes just
					// one.
					ctr = ltr_uncheck.Length - 1;

					dbAccess dba = GetComponent<dbAccess>();
					bgt4_24.num_coin = bgt4_24.num_coin - 4;
					dba.OpenDB("bugtong.db");
					dba.BasicQuery ("update player_profile set profile_remain_points = "+ bgt4_24.num_coin +" where profile_id = "+ bgt4_24.profile_id +"");
					dba.CloseDB();
				}
			}
		}
	}
}

/*
 * Works as a button that, if at least 4 coins are held, hides the first still-visible object in
 * ltr_uncheck and disables its collider so it can no longer be clicked. It then charges 4 coins
 * and saves the balance.
 */
using UnityEngine;

public class bgt10_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	private void Start () {

	}
	private void Update () {
	
	}
	private void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	private void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		if (bgt10.num_coin >= 4) {
			for (int x = 0; x <= ltr_uncheck.Length-1; x++) {
				if (ltr_uncheck[x].renderer.enabled == true) {
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Ends the loop, so one object is removed per press.
					x = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt10.num_coin = bgt10.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt10.num_coin+" where profile_id = "+bgt10.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

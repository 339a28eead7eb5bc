/*
 * Button that, for 4 coins, hides and disables the first visible choice in ltr_uncheck and saves
 * the lower balance.
 */
using UnityEngine;

public class bgt4_16_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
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
		if(bgt4_16.num_coin >= 4) {
			for(int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				// Stops after the first visible choice; if none is visible, nothing is charged.
				if(ltr_uncheck[i].renderer.enabled) {
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					i = ltr_uncheck.Length - 1;
				
					dbAccess sq = GetComponent<dbAccess>();
					bgt4_16.num_coin = bgt4_16.num_coin - 4;
					sq.OpenDB("bugtong.db");
					sq.BasicQuery("update player_profile set profile_remain_points = "+bgt4_16.num_coin+" where profile_id = "+bgt4_16.profile_id+"");
					sq.CloseDB();
				}
			}
		}
	}
}

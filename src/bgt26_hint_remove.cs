/*
 * Remove-letter hint: with at least 4 coins, it hides and disables the first still-visible tile in
 * ltr_uncheck. It then takes 4 from bgt26.num_coin and writes the new total to the profile.
 */
using UnityEngine;

public class bgt26_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;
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
		if (bgt26.num_coin >= 4) {
						for(int i=0;i<ltr_uncheck.Length;i++){
			if (ltr_uncheck[i].renderer.enabled) {
								ltr_uncheck[i].renderer.enabled=false;
								ltr_uncheck[i].collider.enabled=false;
								// Jumping i to the last index stops the loop, so one click removes
								// one tile and charges only once.
								i = ltr_uncheck.Length - 1;
				dbAccess dbManager = GetComponent<dbAccess>();
				bgt26.num_coin-=4;
				dbManager.OpenDB("bugtong.db");
				dbManager.BasicQuery("update player_profile set profile_remain_points = "+bgt26.num_coin+" where profile_id = "+bgt26.profile_id+"");
				dbManager.CloseDB();
							}
						}
		}
	}
}

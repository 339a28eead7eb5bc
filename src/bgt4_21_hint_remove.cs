/*
 * Spends 4 coins to hide and disable the first still-visible object in ltr_uncheck, then writes
 * the reduced coin count to the active profile.
 */
using UnityEngine;

public class bgt4_21_hint_remove : MonoBehaviour {
	
		public Texture clicked, unclicked;
		
		public GameObject[] ltr_uncheck = new GameObject[3];
	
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
		
		
		if (bgt4_21.num_coin >= 4){
		for (int c = 0; c <= ltr_uncheck.Length -1; c++){
			// Only visible objects qualify, and setting c to the last index stops the loop, so
			// each click removes at most one.
			if (ltr_uncheck[c].renderer.enabled == true){
				ltr_uncheck[c].renderer.enabled = false;
				ltr_uncheck[c].collider.enabled = false;
				c = ltr_uncheck.Length-1;
				dbAccess db = GetComponent<dbAccess>();
									
				bgt4_21.num_coin = bgt4_21.num_coin - 4;
				db.OpenDB ("bugtong.db");
				db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_21.num_coin+" where profile_id = "+ bgt4_21.profile_id +"");
				db.CloseDB();
			}
		}
		}
		
	}
}

/*
 * For 4 coins, hides the first still-visible choice in ltr_uncheck and turns off its collider so
 * it can't be clicked. It then saves the new balance to the active profile.
 */
using UnityEngine;

public class bgt5_21_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[6];
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if (bgt5_21.num_coin >= 4) {
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				if (ltr_uncheck[i].renderer.renderer.enabled) {
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop, so each click removes one choice.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt5_21.num_coin -= 4;
					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt5_21.num_coin + " where profile_id = " +
										bgt5_21.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}

/*
 * Remove-hint button: with at least 4 coins in bgt2_2.num_coin, a release hides and disables the
 * first still-visible object in ltr_uncheck. It then takes 4 coins and saves the new balance.
 */
using UnityEngine;

public class bgt2_2_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];

	void Start () {
	}
	
	void Update () {
	
	}
	void OnMouseDown(){	
		renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){	
		renderer.material.mainTexture = unclicked;
		if(bgt2_2.num_coin >= 4){
			for(int a=0;a<=(ltr_uncheck.Length-1);a++){
				// renderer.renderer is the same renderer, so this tests whether the object is
				// still shown.
				if(ltr_uncheck[a].renderer.renderer.enabled){
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;
					// Ends the loop so each press removes only one object.
					a = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_2.num_coin -= 4;
					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_2.num_coin + " where profile_id = " + bgt2_2.profile_id + "");
					db.CloseDB ();
				}
			}
		}
	}
}

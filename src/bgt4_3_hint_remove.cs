/*
 * Button that spends 4 coins to hide and disable the first still-visible tile in ltr_uncheck,
 * removing one choice from play, and saves the balance for the bgt4_3 profile.
 */
using UnityEngine;

public class bgt4_3_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt4_3.num_coin >= 4){
			for(int i=0; i<=ltr_uncheck.Length-1; i++){
				// The index jump stops after the first visible tile; if all three are hidden, no
				// coins are taken.
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					i=ltr_uncheck.Length-1;
					//UPDATE BALANCE
					dbAccess dbAccess = GetComponent<dbAccess>();
					// Changes the static balance, which bgt4_3 shows on the next frame.
					bgt4_3.num_coin = bgt4_3.num_coin-4;
					dbAccess.OpenDB("bugtong.db");
					dbAccess.BasicQuery("update player_profile set profile_remain_points = "+bgt4_3.num_coin+" where profile_id = "+bgt4_3.profile_id+"");
					dbAccess.CloseDB();
				}
			}	
		}

	}
}

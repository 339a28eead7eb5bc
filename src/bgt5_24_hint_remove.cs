/*
 * A hint button that, when at least 4 coins remain, hides the first still-visible decoy tile in
 * ltr_uncheck, disables its collider and charges 4 coins to the stored balance. If no decoy is
 * visible, nothing is charged.
 */
using UnityEngine;


public class bgt5_24_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];

	void Start () {
	
	}
	
	void Update () {

	}
	
	void OnMouseDown () {
		this.gameObject.renderer.material.mainTexture = clicked as Texture;
	}
	
	void OnMouseUp (){
		this.gameObject.renderer.material.mainTexture = unclicked as Texture;
		if(bgt5_24.num_coin >= 4){
			for(int x=0; x <= ltr_uncheck.Length-1; x++){
				if(ltr_uncheck[x].renderer.enabled == true){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Jumping x to the last index ends the loop after one removal.
					x = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_24.num_coin = bgt5_24.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_24.num_coin+" where profile_id = "+bgt5_24.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

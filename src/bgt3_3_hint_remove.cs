/*
 * Spends 4 coins to hide the first still-visible choice tile and disable its collider, then writes
 * the reduced coin count to the database.
 */
using UnityEngine;

public class bgt3_3_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck=new GameObject[8];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		// Below 4 coins, the press only resets the texture. If no tile is visible, no coins are
		// charged.
		if(bgt3_3.num_coin >= 4){
			for(int i=0;i<=ltr_uncheck.Length-1;i++){
				if(ltr_uncheck[i].renderer.renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;	
					ltr_uncheck[i].collider.enabled=false;
					
					// Jumping to the last index stops after one tile is removed.
					i=ltr_uncheck.Length-1;
					
					//minus coins
					dbAccess coins = GetComponent<dbAccess> ();
					bgt3_3.num_coin=(bgt3_3.num_coin-4);
					coins.OpenDB ("bugtong.db");
					coins.BasicQuery("update player_profile set profile_remain_points = "+bgt3_3.num_coin+" where profile_id = "+bgt3_3.profile_id+"");
					coins.CloseDB();
				}
			}
		}		
	}
}

/*
 * Hides the first still-visible object in ltr_uncheck and turns off its collider so it can no
 * longer be clicked, charging four coins in bgt2_13.num_coin and the active profile row; with
 * fewer than four coins nothing changes.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_13_hint_remove : MonoBehaviour {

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
		gameObject.renderer.material.mainTexture=clicked;
		
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		if(bgt2_13.num_coin >= 4){
		    
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// Stops after the first visible object, so each click removes one choice and
					// charges once.
					i = ltr_uncheck.Length-1;
					
					dbAccess dbAccess = GetComponent<dbAccess>();
					bgt2_13.num_coin = bgt2_13.num_coin - 4;
					
					dbAccess.OpenDB("bugtong.db");
					
					dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
					+ bgt2_13.num_coin + " where profile_id = " + bgt2_13.profile_id + ""); 
					dbAccess.CloseDB();
				}
				
			}
		}
		
	}
	
}

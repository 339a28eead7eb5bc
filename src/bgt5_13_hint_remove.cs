using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Hint button costing 4 coins: hides the first visible wrong choice.
/// </summary>
public class bgt5_13_hint_remove : MonoBehaviour {
	
	//for button
	public Texture clicked;
	/// <summary>
	/// If no choice is left visible the loop ends without taking coins.
	/// </summary>
	public Texture unclicked;
	
	//letters control
	public GameObject[] ltr_uncheck = new GameObject[7];
	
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
	
		//to subtract to num coin with cost 4
		//if num coin has reach 4 coins only then let do
		if(bgt5_13.num_coin >= 4){
			// Setting i to the last index ends the loop after the first hit, so one tap removes at
			// most one choice.
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				
				if(ltr_uncheck[i].renderer.enabled){
					//to remove character uncheck
					ltr_uncheck[i].renderer.enabled = false;	
					ltr_uncheck[i].collider.enabled = false;
					//stop the loop
					i = ltr_uncheck.Length-1;
					
					//to deduct coins in DB
					//to connect database
					dbAccess dbAcc = GetComponent<dbAccess>();
					
					//to subtract coins
					bgt5_13.num_coin = bgt5_13.num_coin  - 4;
					
					dbAcc.OpenDB("bugtong.db");
					dbAcc.BasicQuery("update player_profile set profile_remain_points = "+bgt5_13.num_coin+" where profile_id = "+bgt5_13.profile_id+"");
					//to close DB connection
					dbAcc.CloseDB();
				}
			}
		}
	}
}

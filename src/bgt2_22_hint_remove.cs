/*
 * Removes one letter choice for 4 coins. On release, if bgt2_22.num_coin is at least 4, the first
 * ltr_uncheck object that is still rendered is hidden and loses its collider, and the new coin
 * count is saved to player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_22_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];
	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
		void OnMouseDown(){
	     	gameObject.renderer.material.mainTexture = clicked;
	
	 }
	
	 void OnMouseUp() {
	     	gameObject.renderer.material.mainTexture = unclicked;
		
		  if (bgt2_22.num_coin >= 4){
			
				   for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				     if(ltr_uncheck[i].renderer.enabled == true)
				     {
						ltr_uncheck[i].renderer.enabled = false;
						ltr_uncheck[i].collider.enabled = false;
				        // Ends the loop after this pass, so one release hides one object. If none
				        // is rendered, no coins are taken.
				        i = ltr_uncheck.Length-1;
						
						        dbAccess db;
						        db=GetComponent<dbAccess>();
						
						        bgt2_22.num_coin -= 4;
						        db.OpenDB("bugtong.db");
						
						        db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_22.num_coin + " where profile_id = " + bgt2_22.profile_id + "");
						
						        db.CloseDB();
					}
				}
		}
		
	}
	
 }

/*
 * Removes a letter choice for 4 coins. On release, if bgt2_23.num_coin is at least 4, the first
 * ltr_uncheck object still rendered is hidden and made unclickable, and the reduced coin count is
 * saved to player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_23_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
	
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
		
		  if (bgt2_23.num_coin >= 4){
			
				   for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				     if(ltr_uncheck[i].renderer.enabled == true)
				     {
						ltr_uncheck[i].renderer.enabled = false;
						ltr_uncheck[i].collider.enabled = false;
				        // Ends the loop after this pass, so one release hides at most one object
				        // and charges once. With nothing rendered, no coins are spent.
				        i = ltr_uncheck.Length-1;
						
						        dbAccess db;
						        db=GetComponent<dbAccess>();
						
						        bgt2_23.num_coin -= 4;
						        db.OpenDB("bugtong.db");
						
						        db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_23.num_coin + " where profile_id = " + bgt2_23.profile_id + "");
						
						        db.CloseDB();
					}
				}
		}
		
	}
	
 }

/*
 * Hint button for the six-letter puzzle. On release, if at least four coins remain, it fills the
 * first empty slot with the material of the matching ltr_check object and locks that slot. It then
 * moves the source object away, records its name in hint, and charges four coins in both
 * bgt2_13.num_coin and the profile row.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_13_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	public static string[] hint = new string[6];
	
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
			
			for(int i = 0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					// Ends the loop after the first empty slot, so one click fills one slot and
					// charges once.
					i = ltr.Length-1;
					
					dbAccess dbAccess = GetComponent<dbAccess>();
					bgt2_13.num_coin = bgt2_13.num_coin - 4;
					
					dbAccess.OpenDB("bugtong.db");
					
					dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
					+ bgt2_13.num_coin + " where profile_id = " + bgt2_13.profile_id + ""); 
					dbAccess.CloseDB();
				}
				
			}
			// Increments whenever four coins were available, even if no slot was empty.
			bgt2_13_ltr_click.counter++;
		}
		
		
	}

}

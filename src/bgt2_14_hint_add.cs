/*
 * Hint button for the five-letter puzzle. With at least four coins, a release copies the material
 * of the matching ltr_check object into the first empty slot, locks that slot and moves the source
 * object away. It then stores the source name in hint and lowers bgt2_14.num_coin and the profile
 * row by four.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_14_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	
	public static string[] hint = new string[5];
	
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
		
		if(bgt2_14.num_coin >= 4){
			
			for(int i = 0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop, so only the first empty slot is
					// filled and only four coins are charged.
					i = ltr.Length-1;
					
					dbAccess dbAccess = GetComponent<dbAccess>();
					bgt2_14.num_coin = bgt2_14.num_coin - 4;
					
					dbAccess.OpenDB("bugtong.db");
					
					dbAccess.BasicQuery("update player_profile set profile_remain_points = " 
					+ bgt2_14.num_coin + " where profile_id = " + bgt2_14.profile_id + ""); 
					dbAccess.CloseDB();
				}
				
			}
			// Counts a hint use whenever four coins were available, even when every slot was
			// already filled.
			bgt2_14_ltr_click.counter++;
		}
		
		
	}

}

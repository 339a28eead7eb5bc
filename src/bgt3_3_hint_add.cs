/*
 * Buys a hint for 4 coins: on release, it fills the first empty slot with the letter from its
 * paired ltr_check tile, locks that slot, records the tile's name and saves the new coin total.
 */
using UnityEngine;

public class bgt3_3_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr=new GameObject[8];
	public GameObject[] ltr_check=new GameObject[8];
	
	/// <summary>
	/// The tile name revealed for each slot position, indexed like ltr.
	/// </summary>
	public static string[] hint=new string[8];
	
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
		// Nothing happens with fewer than 4 coins. The counter below still rises when no slot is
		// empty.
		if(bgt3_3.num_coin >= 4){
			
			for(int i=0;i<=ltr.Length-1;i++){
					
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;	
					// With its collider disabled, the slot survives the wrong-answer reset in
					// bgt3_3.Update.
					ltr[i].collider.enabled=false;
					ltr_check[i].transform.position=new Vector3(100,100,0);

					//STORE LETTER TO HINT
					hint[i]=ltr_check[i].gameObject.name;
					
					// Setting i to the last index ends the loop after the first empty slot, so
					// only one letter is revealed.
					i=ltr.Length-1;
					
					//minus coins
					dbAccess coins = GetComponent<dbAccess> ();
					// For example, 10 coins become 6, and the database gets the new value.
					bgt3_3.num_coin=(bgt3_3.num_coin-4);
					coins.OpenDB ("bugtong.db");
					coins.BasicQuery("update player_profile set profile_remain_points = "+bgt3_3.num_coin+" where profile_id = "+bgt3_3.profile_id+"");
					coins.CloseDB();
				}
			}
		bgt3_3_ltr_click.counter=bgt3_3_ltr_click.counter+1;
		}		
	}
}

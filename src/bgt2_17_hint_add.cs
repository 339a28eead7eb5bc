/*
 * For 4 coins, fills the first empty slot with the matching position's letter tile, locks that
 * slot and saves the lower coin count.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_17_hint_add : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	/// <summary>
	/// Names of the tiles used by hints, indexed by slot position.
	/// </summary>
	public static string[] hint = new string[4];
	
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
		if(bgt2_17.num_coin >= 4){
			for(int x=0; x<=ltr.Length-1 ; x++){
				if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// The disabled collider keeps the wrong-answer reset and retrieve taps off
					// this slot.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100.0F,100.0F,0.0F);
					hint[x] = ltr_check[x].gameObject.name;
					// Stops after one slot per press.
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_17.num_coin = bgt2_17.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_17.num_coin+" where profile_id = "+bgt2_17.profile_id+"");
					db.CloseDB();
				}
			}
			// Increments whenever there are at least 4 coins, even if no slot was empty.
			bgt2_17_ltr_click.counter++;
		}
	}
}

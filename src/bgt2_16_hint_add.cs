/*
 * Hint button: for 4 coins it fills the first empty answer slot with the letter tile assigned to
 * that position and saves the new coin count.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_16_hint_add : MonoBehaviour {
	public Texture clicked, unclicked;

	/// <summary>
	/// Holds the name of the tile used for each hinted position.
	/// </summary>
	public static string[] hint = new string[4]; 
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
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
		if(bgt2_16.num_coin >= 4){
			for(int x=0; x<=ltr.Length-1 ; x++){
				if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// A disabled collider marks the slot as hint-filled, so the wrong-answer reset
					// and tap-to-retrieve skip it.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100.0F,100.0F,0.0F);
					hint[x] = ltr_check[x].gameObject.name;
					// Ends the loop after the first empty slot, so each press fills at most one
					// slot.
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_16.num_coin = bgt2_16.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_16.num_coin+" where profile_id = "+bgt2_16.profile_id+"");
					db.CloseDB();
				}
			}
			// Increments on every release with at least 4 coins, whether or not a slot was filled.
			bgt2_16_ltr_click.counter++;
		}
	}
}

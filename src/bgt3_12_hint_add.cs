/*
 * Spends four coins to put the correct letter into the first empty slot and lock it there, then
 * saves the new coin total.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_12_hint_add : MonoBehaviour {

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
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		if(bgt3_12.num_coin >= 4){
			for(int j=0;j<=ltr.Length-1;j++){
				// ltr_check[j] holds the right letter for slot j: its material is copied in, the
				// slot's collider is turned off so it cannot be cleared, and the source object is
				// moved to (100,100,0).
				if(ltr[j].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[j].renderer.material = ltr_check[j].renderer.material;
					ltr[j].collider.enabled = false;
					ltr_check[j].transform.position = new Vector3(100,100,0);
					hint[j] = ltr_check[j].gameObject.name;
					// Stops at the first empty slot, so each press fills one letter and charges
					// once.
					j = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_12.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_12.num_coin+" where profile_id = "+bgt3_12.profile_id+"");
					db.CloseDB();
				}
			}
			// Raises the shared letter counter once per paid press, even when no slot was empty.
			bgt3_12_ltr_click.counter++;
		}
	}
}

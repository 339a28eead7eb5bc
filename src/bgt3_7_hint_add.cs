/*
 * Hint button that costs 4 coins. It fills the first empty answer slot with the letter from the
 * object at the same index in ltr_check and locks the slot. It also moves that object out of view
 * and saves the new coin total to the player's profile.
 */
using UnityEngine;

public class bgt3_7_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public static string[] hint = new string[5];
	public GameObject[] ltr_check = new GameObject[5];
	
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
		
		if (bgt3_7.num_coin >= 4) {
			
			for (int x = 0; x<=ltr.Length-1; x++) {
				if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// With its collider off, the slot ignores taps and is skipped by the
					// wrong-answer reset in bgt3_7.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100f, 100f, 0f);
					// The static hint array records which object was used at each slot index.
					hint[x] = ltr_check[x].gameObject.name;
					// Only the first empty slot is filled per press.
					x = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();

					bgt3_7.num_coin = bgt3_7.num_coin -4;

					db.OpenDB ("bugtong.db");
					db.BasicQuery ("update player_profile set profile_remain_points = "+ bgt3_7.num_coin +" where profile_id = "+ bgt3_7.profile_id +"");
					db.CloseDB ();

							   
				}
			}
			// The counter rises once per paid press, even when no slot was empty.
			bgt3_7_ltr_click.counter ++;
		}
	}
}

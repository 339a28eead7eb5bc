/*
 * Sells a letter hint for 4 bgt9 coins: on release it fills the first empty answer slot with the
 * material of the object paired with that slot and saves the lowered coins.
 */
using UnityEngine;

public class bgt9_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public static string[] hint = new string[6];
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		if(bgt9.num_coin >= 4){
			for (int i = 0; i <= ltr.Length-1; i++) {
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// With its collider off the slot takes no clicks, so the hint letter stays
					// placed.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);
					hint[i] = ltr_check[i].gameObject.name;
					
					// Moving the index to the end ends the loop, so one slot is filled per
					// purchase.
					i = ltr.Length-1;
					
					dbAccess myDB = GetComponent<dbAccess>();
					bgt9.num_coin -= 4;
					myDB.OpenDB("bugtong.db");
					myDB.BasicQuery("update player_profile set profile_remain_points = "+bgt9.num_coin+" where profile_id = "+bgt9.profile_id+"");
					myDB.CloseDB();
				}
			}
			// Counted even when no slot was empty, though coins are taken only when one was.
			bgt9_ltr_click.counter++;
		}
	}
}

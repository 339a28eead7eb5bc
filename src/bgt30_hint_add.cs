/*
 * Acts as the hint button for the four-slot puzzle. On release, if the player has at least 4
 * coins, it fills the first empty slot with the matching correct letter, locks that slot and
 * charges 4 coins.
 */
using UnityEngine;

public class bgt30_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if (bgt30.num_coin >= 4) {
			for (int i =0; i <=ltr.Length-1 ; i++){
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					// ltr_check[i] holds the letter for slot i. Turning off the slot's collider
					// keeps bgt30's wrong-answer reset from clearing it, and the source letter is
					// moved to 100,100,0.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt30.num_coin = bgt30.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt30.num_coin+" where profile_id = " + bgt30.profile_id + "");
					db.CloseDB();
				}
			}
			// Incremented whenever the coin test passes, even when no slot was empty.
			bgt30_ltr_click.counter = bgt30_ltr_click.counter + 1;
		}
	}
}

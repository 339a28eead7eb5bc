/*
 * Hint button that spends 4 coins to fill the first empty answer slot with the correct letter and
 * lock it there. It writes the new balance to the profile, records the hinted letter's object
 * name, and bumps the shared click counter.
 */
using UnityEngine;

public class bgt3_24_hint_add : MonoBehaviour {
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
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt3_24.num_coin >= 4){
			for(int x = 0; x <= ltr.Length - 1; x++){
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					// ltr_check[x] holds the correct letter for slot x; disabling the slot's
					// collider keeps it from being cleared on a wrong guess or retrieved.
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
					hint[x] = ltr_check[x].gameObject.name;
					// Setting x to the last index ends the loop after this pass, so one press
					// fills at most one slot.
					x = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt3_24.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_24.num_coin + " where profile_id = " + bgt3_24.profile_id + "");
					db.CloseDB ();
				}
			}
			// Runs whenever the balance was at least 4 at the press.
			bgt3_24_ltr_click.counter += 1;
		}
	}
}

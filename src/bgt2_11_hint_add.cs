/*
 * Hint button for riddle 11. For 4 coins, it fills the first of six empty boxes from the ltr_check
 * object at the same index, locks that box with its collider off, moves that object away, stores
 * its name in hint, and saves bgt2_11.num_coin to the active profile.
 */
using UnityEngine;

public class bgt2_11_hint_add : MonoBehaviour {
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	public Texture clicked, unclicked;
	public static string[] hint = new string[6];
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if(bgt2_11.num_coin >= 4){
			for(int i=0; i <= ltr.Length-1; i++){
				if(ltr[i].renderer.material.name.Substring (0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);//disable letter in choices
					hint[i] = ltr_check[i].gameObject.name;
					// Jumping i to the last index stops the loop after one box.
					i = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2_11.num_coin -= 4;
					db.OpenDB("bugtong.db");		
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_11.num_coin + " where profile_id = " + bgt2_11.profile_id + "");
					db.CloseDB();
				}
			}
			// This increments whenever at least 4 coins were available, even if every box was
			// already filled.
			bgt2_11_ltr_click.counter ++;
		}
	}
}

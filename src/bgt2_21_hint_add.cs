/*
 * Hint button. On release, if the shared coin count is at least 4, it fills the first empty answer
 * box with the letter from the matching ltr_check object and locks that box. It then charges 4
 * coins and saves the new total.
 */
using UnityEngine;

public class bgt2_21_hint_add : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	public static string[] hint = new string[7];
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt2_21.num_coin >= 4){
			for(int x = 0; x <= ltr.Length-1; x++){
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					// With its collider off, the box ignores clicks and survives bgt2_21's
					// wrong-answer clearing.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_21.num_coin-=4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_21.num_coin + " where profile_id = " + bgt2_21.profile_id + "");
					db.CloseDB();
				}
			}
			bgt2_21_ltr_click.counter++;
		}
	}
}

/*
 * A hint button that costs 4 coins. It copies the material of ltr_check at the same index into the
 * first empty slot, locks that slot, moves the matching ltr_check object to (100,100,0), records
 * its name in hint and saves the new coin total.
 */
using UnityEngine;

public class bgt3_10_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] ltr_check = new GameObject[9];
	public static string[] hint = new string[9];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		renderer.material.mainTexture = clicked; 	
	}
	
	void OnMouseUp () {
		renderer.material.mainTexture = unclicked; 
		if (bgt3_10.num_coin >= 4){
			for(int i = 0; i <= (ltr.Length - 1); i++){
				// Setting i to the last index ends the loop after one slot. The disabled collider
				// keeps both the wrong-word reset and clicks that would take the letter back from
				// clearing this slot.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					i = (ltr.Length - 1);
					dbAccess db = GetComponent<dbAccess>();
					bgt3_10.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_10.num_coin+" where profile_id = "+bgt3_10.profile_id+"");
					db.CloseDB();
				}
			}
			// Bumps the counter even when no slot was empty and no coins were taken.
			bgt3_10_ltr_click.counter++;
		}
	}
}

/*
 * When at least 4 coins are held, a press puts the matching ltr_check tile's letter into the first
 * empty answer slot, locks that slot, and takes 4 coins both in memory and in player_profile.
 */
using UnityEngine;

public class bgt5_hint_add : MonoBehaviour
{	
	public static string[] hint = new string[8];
	
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	
	void Start()
	{}
	
	void Update()
	{}
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	
	void OnMouseUp()
	{					
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt5.num_coin >= 4 ){
			for (int j = 0; j <= ltr.Length - 1; j++) {
				// Setting j to the last index ends the loop after this pass, so each press fills
				// one slot. The disabled collider keeps bgt5 and bgt5_ltr_retrieve from clearing
				// that slot.
				if (ltr[j].renderer.material.name.Substring(0, 9) == "empty_box") {
					ltr[j].renderer.material = ltr_check[j].renderer.material;
					ltr[j].collider.enabled = false;
				 	ltr_check[j].transform.position = new Vector3(0 + 100, 0 + 100, 0);
					hint[j] = ltr_check[j].gameObject.name;
					j = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5.num_coin = bgt5.num_coin - 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5.num_coin + " where profile_id = " + bgt5.profile_id + "");
					db.CloseDB();
				}				
			}
			bgt5_ltr_click.counter = bgt5_ltr_click.counter + 1;
		}	
	}
}

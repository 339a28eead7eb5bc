/*
 * A hint button. While it is held it shows the clicked texture. On release, if at least 4 coins
 * remain, it puts the correct letter (from ltr_check) into the first empty slot and locks that
 * slot. It then moves that letter's tray tile to (100,100,0), records the tile name in hint, and
 * charges 4 coins, writing the new balance to the database. Setting x to the last index ends the
 * loop, so at most one slot is filled per press.
 */
using UnityEngine;


public class bgt5_24_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public static string[] hint = new string[5];

	void Start () {
	
	}
	
	void Update () {

	}

	void OnMouseDown () {
		this.gameObject.renderer.material.mainTexture = clicked as Texture;
	}
	
	void OnMouseUp (){
		this.gameObject.renderer.material.mainTexture = unclicked as Texture;
		if(bgt5_24.num_coin >= 4){
			for(int x=0; x <= ltr.Length-1; x++){
                if (ltr[x].renderer.material.name.Substring(0, 9) == "empty_box")
                {
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
					hint[x] = ltr_check[x].gameObject.name;
					x = ltr.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_24.num_coin = bgt5_24.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_24.num_coin+" where profile_id = "+bgt5_24.profile_id+"");
					db.CloseDB();
				}
			}
			// Incremented on every press with enough coins, even when no slot was empty.
			bgt5_24_ltr_click.counter = bgt5_24_ltr_click.counter + 1;
		}
	}
}

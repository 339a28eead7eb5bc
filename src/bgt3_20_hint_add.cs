/*
 * Hint button for the four-slot riddle. With at least 4 coins, a release copies the letter from
 * the ltr_check tile at the first empty slot's index into that slot and moves the tile away. It
 * records the tile's name in hint, and deducts 4 coins in memory and in the database.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_20_hint_add : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	
	public static string[] hint = new string[4];
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		if(bgt3_20.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length-1; i++)
			{
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// Turning off the collider stops retrieve clicks and the wrong-answer reset
					// from touching this slot.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;
					dbAccess db  = GetComponent<dbAccess>();
					bgt3_20.num_coin = bgt3_20.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_20.num_coin + " where profile_id = " + bgt3_20.profile_id + "" );
					db.CloseDB();
				}
			}
			// Runs whenever coins were at least 4, even if no slot was empty.
			bgt3_20_ltr_click.counter++;
		}
	}
}

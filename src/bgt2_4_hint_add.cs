/*
 * Hint button. On release with at least four coins, it fills the first empty answer box with the
 * material of the solution tile at the same index in ltr_check. It locks that box by disabling its
 * collider, moves the tile off the board and charges four coins, saving the new balance.
 */
using UnityEngine;

public class bgt2_4_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	
	public static string[] hint = new string[8];
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt2_4.num_coin >= 4)
		{
			for(int count = 0; count <= ltr.Length - 1; count++)
			{
				if(ltr[count].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[count].renderer.material = ltr_check[count].renderer.material;
					// With the collider off, the box cannot be pressed to retrieve its letter, and
					// bgt2_4's wrong-answer reset leaves it filled.
					ltr[count].collider.enabled = false;
					ltr_check[count].transform.position = new Vector3(100, 100, 0);
					// hint keeps the name of the tile used for each index that a hint filled.
					hint[count] = ltr_check[count].gameObject.name;
					count = ltr.Length - 1;
					//======Update Coin==========
					dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
					bgt2_4.num_coin = bgt2_4.num_coin - 4;
					dba.OpenDB("bugtong.db");
					dba.BasicQuery("update player_profile set profile_remain_points = " + bgt2_4.num_coin + " where profile_id = " + bgt2_4.profile_id);
					dba.CloseDB();
				}
			}
			// counter rises on every release with enough coins, even when no box was empty.
			bgt2_4_ltr_click.counter++;
			
		}
	}
}

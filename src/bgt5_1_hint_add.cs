/*
 * Hint button. For four coins, it fills the first empty answer box with the material of the
 * matching ltr_check tile, locks that box and moves the tile out of view. It then saves the
 * reduced balance to the active profile.
 */
using UnityEngine;

public class bgt5_1_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	static public string[] hint = new string[8];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		if(bgt5_1.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length-1; i++)
			{
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					// Box i takes its letter from ltr_check[i], so the two arrays must line up by
					// position.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// A disabled collider marks the box as hinted, so taps and the wrong-answer
					// reset in bgt5_1 leave it filled.
					ltr[i].collider.enabled = false;
					// Placing the tile at (100, 100, 0) takes it out of play without hiding or
					// disabling it.
					ltr_check[i].transform.position = new Vector3(100f,100f,0f);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;
					dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
					bgt5_1.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_1.num_coin
					              +" where profile_id = "+bgt5_1.profile_id+"");
					db.CloseDB();
				}
			}

			// This runs once per press whenever the balance was at least four, even if no box was
			// filled.
			bgt5_1_ltr_click.counter += 1;
		}
	}
}

/*
 * A hint button for 4 coins. Releasing it fills the first empty answer slot with the correct
 * letter's material and locks that slot. It also moves the source tile out of view and saves the
 * reduced coin total.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_13_hint_add : MonoBehaviour {
	
	/// <summary>
	/// Stores, for each hinted slot index, the name of the tile that filled it.
	/// </summary>
	public static string[] hint = new string[8];
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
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
		if(bgt4_13.num_coin >= 4) {
		
			for (int i = 0; i <= (ltr.Length - 1); i++)
			{
				if((ltr[i].renderer.material.name).Substring(0,9) == "empty_box")
				{
					// ltr_check[i] supplies the correct material for slot i, so the two arrays
					// must line up by index.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// With its collider off, the slot cannot be clicked back, and the wrong-fill
					// reset in bgt4_13 leaves it filled.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop after this pass, so one press
					// fills one slot.
					i = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt4_13.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_13.num_coin+" where profile_id = "+bgt4_13.profile_id+"");
					db.CloseDB();
		
				}
			}
			
			// Rises whenever coins suffice, even when no slot was empty.
			bgt4_13_ltr_click.counter = bgt4_13_ltr_click.counter + 1;
		}
	}
}

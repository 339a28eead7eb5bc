/*
 * Fills the first empty answer slot with its correct letter for 4 coins. The letter's material is
 * copied from the matching ltr_check object into the slot. The slot's collider is disabled so
 * neither the wrong-answer reset nor a click can remove it.
 */
using UnityEngine;

public class bgt5_19_hint_add : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] ltr_check = new GameObject[9];
	
	public static string[] hint = new string[9];
	
	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt5_19.num_coin >= 4)
		{
			for (int i = 0; i <= ltr.Length - 1; i++)
			{
				// Setting i to the last index ends the loop after this pass, so one press reveals
				// at most one slot. The check object is moved off to (100, 100, 0).
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100f, 100f, 0f);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_19.num_coin = bgt5_19.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_19.num_coin + " where profile_id = " + bgt5_19.profile_id + "");
					db.CloseDB();
				}
			}
			// Runs on every press with at least 4 coins, even when no slot was empty, and is not
			// capped the way the letter click caps it.
			bgt5_19_ltr_click.counter = bgt5_19_ltr_click.counter + 1;
		}
	}
}

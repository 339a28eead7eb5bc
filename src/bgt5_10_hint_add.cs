/*
 * On release, with at least 4 coins, fills the first empty slot with the material of the correct
 * tile for that position. It then locks the slot and saves the coin total less 4.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_10_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public static string[] hint = new string[5];
	void Start()
		{
		
		}
	void Update()
		{
		
		}

	void OnMouseDown()
		{
		renderer.material.mainTexture = clicked;
		}

	void OnMouseUp ()
		{
		renderer.material.mainTexture = unclicked;
		if (bgt5_10.num_coin >= 4)
			{
			for (int i = 0; i <= ltr.Length-1; i++)
				{
				// Setting i to the last index stops the loop after one slot. The disabled collider
				// keeps the wrong-answer reset in bgt5_10 from clearing this slot, and the source
				// tile moves to (100,100,0).
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
					{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;

					dbAccess db = GetComponent<dbAccess>();
					bgt5_10.num_coin = bgt5_10.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_10.num_coin+" where profile_id = "+ bgt5_10.profile_id + "");
					db.CloseDB();
					}
				}
			// Runs whenever coins suffice, even when no slot was empty and nothing was charged.
			bgt5_10_ltr_click.counter++;
			}
		}

	}

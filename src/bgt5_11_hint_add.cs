/*
 * With at least 4 coins, a release puts the correct letter into the first empty slot. It then
 * locks that slot and charges 4 coins, which it saves to the profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_11_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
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
		if (bgt5_11.num_coin >= 4)
			{
			for (int i = 0; i <= ltr.Length-1; i++)
				{
				// Only the first empty slot is filled, because i jumps to the last index. The
				// locked collider protects it from bgt5_11's reset, and the source tile moves to
				// (100,100,0).
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
					{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;

					dbAccess db = GetComponent<dbAccess>();
					bgt5_11.num_coin = bgt5_11.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_11.num_coin+" where profile_id = "+ bgt5_11.profile_id + "");
					db.CloseDB();
					}
				}
			// Runs whenever coins suffice, even when every slot was already filled and nothing was
			// charged.
			bgt5_11_ltr_click.counter++;
			}
		}

	}

/*
 * On release, with at least 4 coins, hides and disables the first visible tile in ltr_uncheck,
 * charges 4 coins and saves the new count to the active profile. Once every tile is hidden,
 * further clicks change nothing.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_10_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];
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
			for (int i = 0; i <= ltr_uncheck.Length-1; i++)
				{
				if (ltr_uncheck[i].renderer.enabled == true)
					{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Jumping i to the last index stops the loop after one tile.
					i = ltr_uncheck.Length-1;

					dbAccess db = GetComponent<dbAccess>();
					
					bgt5_10.num_coin = bgt5_10.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_10.num_coin+" where profile_id = "+bgt5_10.profile_id+"");
					db.CloseDB();
					}
				}
			}
		}
	}

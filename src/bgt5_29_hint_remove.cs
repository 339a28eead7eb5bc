/*
 * Hint button for riddle 29. When released with at least 4 coins, it hides and disables the first
 * visible tile in ltr_uncheck, deducts 4 coins from bgt5_29.num_coin and writes the new balance to
 * player_profile.
 */
using UnityEngine;

public class bgt5_29_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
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

		if (bgt5_29.num_coin >= 4)
		{
			for (int i=0; i<=ltr_uncheck.Length-1; i++)
			{
				if (ltr_uncheck[i].renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Setting i to the last index ends the loop, so one tile is removed and 4
					// coins charged per click.
					i = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_29.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_29.num_coin + " where profile_id = " + bgt5_29.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * Hint button for riddle 28. When released with at least 4 coins, it hides the first letter tile
 * in ltr_uncheck that is still visible and disables its collider. It then takes 4 coins from
 * bgt5_28.num_coin and writes the new balance to player_profile.
 */
using UnityEngine;

public class bgt5_28_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];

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

		if (bgt5_28.num_coin >= 4)
		{
			for (int i=0; i<=ltr_uncheck.Length-1; i++)
			{
				if (ltr_uncheck[i].renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Moving i to the last index ends the loop after this pass, so each click
					// removes at most one tile and charges 4 coins once.
					i = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_28.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_28.num_coin + " where profile_id = " + bgt5_28.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}

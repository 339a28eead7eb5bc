/*
 * Hint button for the eight-slot riddle: for 4 coins, on release it hides and disables the first
 * choice in ltr_uncheck whose renderer is still on, then saves the lowered bgt5_15.num_coin to
 * player_profile. Below 4 coins nothing is removed.
 */
using UnityEngine;

public class bgt5_15_hint_remove : MonoBehaviour
{
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[8];
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseDown ()
	{
		gameObject.renderer.material.mainTexture = clicked;

	}
	
	void OnMouseUp ()
	{
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt5_15.num_coin >= 4)
		{
		
		for (int y = 0; y <= ltr_uncheck.Length - 1; y++) {

				if (ltr_uncheck[y].renderer.enabled == true) {
					ltr_uncheck[y].renderer.enabled = false;
					ltr_uncheck[y].collider.enabled = false;
					// Jumping y to the end stops the loop, so only one choice is removed and 4
					// coins are charged per click.
					y = ltr_uncheck.Length -1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_15.num_coin = bgt5_15.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_15.num_coin+" where profile_id = "+bgt5_15.profile_id+"");
					db.CloseDB ();
						
					}
			}
		
		}
	}
}

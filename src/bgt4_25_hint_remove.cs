/*
 * Button that spends 4 coins to hide one choice tile. On release, if the balance is at least 4,
 * the first tile in ltr_uncheck that is still visible is hidden and made unclickable, and the new
 * balance is saved to player_profile.
 */
using UnityEngine;

public class bgt4_25_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[8];
	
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
		
		if(bgt4_25.num_coin>=4)
		{
			for (int i=0; i <= ltr_uncheck.Length -1; i++)
			{
				
				// Coins are charged only when a visible tile is found; if every tile is hidden,
				// the click changes nothing.
				if(ltr_uncheck[i].renderer.enabled)	
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Setting i to the last index stops the loop after one tile.
					i = ltr_uncheck.Length-1;
					
					dbAccess dbAccess = GetComponent<dbAccess>();
					
					bgt4_25.num_coin -= 4;
					
					dbAccess.OpenDB("bugtong.db");
					dbAccess.BasicQuery("update player_profile set profile_remain_points = " + bgt4_25.num_coin + " where profile_id = " + bgt4_25.profile_id + "");
					dbAccess.CloseDB();
				}
				
			}
		}
	}
}

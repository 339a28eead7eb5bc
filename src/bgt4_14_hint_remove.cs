/*
 * Hint button that, on release with at least 4 coins in bgt4_14, hides the first still-visible
 * choice in ltr_uncheck and disables its collider. It then takes 4 coins and writes the new
 * balance to player_profile.
 */
using UnityEngine;

public class bgt4_14_hint_remove : MonoBehaviour {
	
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
		
		if(bgt4_14.num_coin >= 4)
		{
			for(int i = 0; i <= (ltr_uncheck.Length - 1); i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// Moving i to the last index stops the scan, so each press removes at most one
					// choice.
					i = ltr_uncheck.Length - 1;

					dbAccess dbManager1 = GetComponent<dbAccess>();
					bgt4_14.num_coin = bgt4_14.num_coin - 4;
					dbManager1.OpenDB("bugtong.db");
					dbManager1.BasicQuery("update player_profile set profile_remain_points = "+bgt4_14.num_coin+" where profile_id = "+bgt4_14.profile_id+"");
					dbManager1.CloseDB();
				}
			}	
		}
	}
}

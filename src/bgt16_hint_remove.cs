/*
 * Removal button: when bgt16 holds at least 4 coins, a release hides and disables the first
 * still-visible object in ltr_uncheck and charges 4 coins in memory and in the database.
 */
using UnityEngine;

public class bgt16_hint_remove : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	// Use this for initialization
	void Start () 
	{
		
	}	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;

		if (bgt16.num_coin >= 4) {
			for (int q=0; q<= ltr_uncheck.Length-1; q++) {
				
				if(ltr_uncheck[q].renderer.enabled == true)
				{
					ltr_uncheck[q].renderer.enabled = false;
					ltr_uncheck[q].collider.enabled = false;
					// Stops after one object; if none is visible, nothing is charged.
					q = ltr_uncheck.Length-1;

					dbAccess db = GetComponent<dbAccess>();						
					bgt16.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt16.num_coin + " where profile_id = " + bgt16.profile_id + "");
					db.CloseDB();
				}
			}			
		}	
	}
}

/*
 * For 4 coins, removes the first decoy letter in ltr_uncheck that is still visible by hiding it
 * and disabling its collider.
 */
using UnityEngine;

public class bgt2_28_hint_remove : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[5];
	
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
		
		if (bgt2_28.num_coin >= 4)
		{
			for (int x = 0; x <= ltr_uncheck.Length-1; x++)
			{
				if (ltr_uncheck[x].renderer.enabled)
				{
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
		
					// Exits after one decoy. With none left visible, no coins are spent.
					x = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt2_28.num_coin = bgt2_28.num_coin - 4;
					db.OpenDB("bugtong.db");
					// The reduced coin total goes straight to the active profile.
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_28.num_coin + " where profile_id = " + bgt2_28.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * For 4 coins, hides the first still-visible letter in ltr_uncheck and disables its collider so it
 * cannot be picked.
 */
using UnityEngine;

public class bgt2_27_hint_remove : MonoBehaviour {
	
	public Texture clicked, unclicked;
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
		
		if (bgt2_27.num_coin >= 4)
		{
			for (int x = 0; x <= ltr_uncheck.Length-1; x++)
			{
				if (ltr_uncheck[x].renderer.enabled)
				{
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
		
					// Stops after one letter. Once all are hidden, the click costs nothing.
					x = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt2_27.num_coin = bgt2_27.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_27.num_coin + " where profile_id = " + bgt2_27.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}

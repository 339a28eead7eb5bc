/*
 * Remove-letter button: with at least 4 coins, it hides the first still-visible choice in
 * ltr_uncheck, disables its collider so it cannot be picked, and charges 4 coins, saved to the
 * active profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_19_hint_remove : MonoBehaviour
{
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[7];
	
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
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt4_19.num_coin >= 4) 
		{
			// Only a visible choice is removed and charged; if every listed choice is already
			// hidden, nothing is spent.
			for (int i = 0; i <= ltr_uncheck.Length - 1; i++) {
				if (ltr_uncheck[i].renderer.enabled) {
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Moving i past the end limits each press to one removal.
					i = ltr_uncheck.Length + 1;

					dbAccess sc4 = GetComponent<dbAccess>();
					bgt4_19.num_coin = bgt4_19.num_coin - 4;
					sc4.OpenDB ("bugtong.db");
					sc4.BasicQuery ("update player_profile set profile_remain_points = " + bgt4_19.num_coin + " where profile_id = "
					                + bgt4_19.profile_id + "");
					sc4.CloseDB();
				} else {
				}
			}	
		} else {
		}
	}
}

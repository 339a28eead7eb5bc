/*
 * Hint button that, on release with at least 4 coins in bgt4_15, hides the first visible choice in
 * ltr_uncheck and disables its collider, then takes 4 coins and writes the balance to
 * player_profile.
 */
using UnityEngine;

public class bgt4_15_hint_remove : MonoBehaviour
{
		public Texture clicked;
		public Texture unclicked;
		
		public GameObject[] ltr_uncheck = new GameObject[7];
		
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
				
				if(bgt4_15.num_coin >= 4)
				{
						for (int i = 0; i <= (ltr_uncheck.Length - 1); i++) {
										// renderer.renderer resolves to the same Renderer, so this
										// tests whether the choice is still shown.
										if (ltr_uncheck [i].renderer.renderer.enabled == true) {
										ltr_uncheck [i].renderer.enabled = false;
										ltr_uncheck [i].collider.enabled = false;
					
										// Jumping i to the last index ends the loop, so one press
										// removes at most one choice and charges once.
										i = ltr_uncheck.Length - 1;

										dbAccess dbManager1 = GetComponent<dbAccess> ();
										bgt4_15.num_coin = bgt4_15.num_coin - 4;
										dbManager1.OpenDB ("bugtong.db");
										dbManager1.BasicQuery ("update player_profile set profile_remain_points = " + bgt4_15.num_coin + " where profile_id = " + bgt4_15.profile_id + "");
										dbManager1.CloseDB ();
								}
						}
				}
		}
}

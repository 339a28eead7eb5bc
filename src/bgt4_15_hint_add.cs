/*
 * Hint button for the seven-slot puzzle. On release, if bgt4_15.num_coin is at least 4, it fills
 * the first slot whose material name begins with empty_box using the material of the ltr_check
 * entry at the same index. It disables that slot's collider, records the entry's name in hint,
 * takes 4 coins, saves the balance and raises bgt4_15_ltr_click.counter.
 */
using UnityEngine;

public class bgt4_15_hint_add : MonoBehaviour
{
		public Texture clicked;
		public Texture unclicked;
		
		/// <summary>
		/// Static, with index i matching slot ltr[i]; entries stay null for slots never hinted.
		/// </summary>
		public static string[] hint = new string[7]; 

		public GameObject[] ltr = new GameObject[7];
		public GameObject[] ltr_check = new GameObject[7];
		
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
						for (int i = 0; i <= (ltr.Length - 1); i++) {
										if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
										ltr [i].renderer.material = ltr_check [i].renderer.material;
										// The disabled collider keeps this slot from being cleared
										// by the wrong-answer reset in bgt4_15.
										ltr [i].collider.enabled = false;
										// The matching choice is moved to (100, 100, 0) instead of
										// being hidden, so its renderer and collider stay enabled.
										ltr_check [i].transform.position = new Vector3 (100, 100, 0);
										hint[i] = ltr_check [i].gameObject.name;
										i = ltr.Length - 1;

										dbAccess dbManager1 = GetComponent<dbAccess> ();
										bgt4_15.num_coin = bgt4_15.num_coin - 4;

										dbManager1.OpenDB ("bugtong.db");
										dbManager1.BasicQuery ("update player_profile set profile_remain_points = " + bgt4_15.num_coin + " where profile_id = " + bgt4_15.profile_id + "");
										dbManager1.CloseDB ();
								}
						}

						bgt4_15_ltr_click.counter ++;
				}
		}
}

/*
 * Spends 4 coins to reveal one letter of the five-letter word: the first slot in ltr still showing
 * empty_box copies the material of the matching ltr_check tile and is locked by turning off its
 * collider. The tile moves to (100, 100, 0), its name goes into hint, and the lowered
 * bgt4_7.num_coin is saved to player_profile.
 */
using UnityEngine;

public class bgt4_7_hint_add : MonoBehaviour 
{
		public Texture clicked;
		public Texture unclicked;

		public GameObject[] ltr = new GameObject[5];
		public GameObject[] ltr_check = new GameObject[5];	
		public static string[] hint = new string[5];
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
				renderer.material .mainTexture = clicked;
		}
		void OnMouseUp()
		{
				renderer.material .mainTexture = unclicked;
				if (bgt4_7.num_coin >= 4) 
				{
						for (int y = 0; y <= ltr.Length - 1; y++) 
						{
								if (ltr [y].renderer .material .name .Substring (0, 9) == "empty_box") 
								{
										ltr [y].renderer .material = ltr_check [y].renderer .material; 
										ltr [y].collider .enabled = false;
										ltr_check [y].transform .position = new Vector3 (100, 100, 0);
										hint [y] = ltr_check [y].gameObject.name;
										// Setting y to the last index stops the loop, so one click
										// fills at most one slot and takes 4 coins once.
										y = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt4_7.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_7.num_coin+" where profile_id = "+bgt4_7.profile_id+"");
					db.CloseDB();
								}
						}
			// Rises whenever 4 coins were available, even if no slot was empty.
			bgt4_7_ltr_click.counter = bgt4_7_ltr_click.counter + 1;
				}
		}
}

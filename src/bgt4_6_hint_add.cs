/*
 * Spends 4 coins to reveal one letter: on release, the first slot in ltr still showing empty_box
 * takes the material of the tile at the same index in ltr_check, and its collider is turned off.
 * That tile is moved to (100, 100, 0) and its name is stored in hint. The lowered bgt4_6.num_coin
 * is then saved to player_profile.
 */
using UnityEngine;

public class bgt4_6_hint_add : MonoBehaviour 
{
		public Texture clicked;
		public Texture unclicked;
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
		void OnMouseDown()
		{
				renderer.material .mainTexture = clicked;
		}
		void OnMouseUp()
		{
				renderer.material .mainTexture = unclicked;
				if (bgt4_6.num_coin >= 4) 
				{
						for (int y = 0; y <= ltr.Length - 1; y++) 
						{
								// Only the first nine characters are compared, so any material
								// name beginning with empty_box counts as an empty slot.
								if (ltr [y].renderer .material .name .Substring (0, 9) == "empty_box") 
								{
										ltr [y].renderer .material = ltr_check [y].renderer .material; 
										ltr [y].collider .enabled = false;
										ltr_check [y].transform .position = new Vector3 (100, 100, 0);
										hint [y] = ltr_check [y].gameObject.name;
										// Setting y to the last index ends the loop, so one click
										// fills at most one slot and takes 4 coins once.
										y = ltr.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt4_6.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_6.num_coin+" where profile_id = "+bgt4_6.profile_id+"");
					db.CloseDB();
								}
						}
			// counter rises whenever 4 coins were available, even if no slot was empty.
			bgt4_6_ltr_click.counter = bgt4_6_ltr_click.counter + 1;
				}
		}
}

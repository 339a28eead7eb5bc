/*
 * Spends 4 coins to take away one letter choice: on release, the first tile in ltr_uncheck that is
 * still visible is hidden and its collider turned off, and the lowered bgt4_6.num_coin is saved to
 * player_profile.
 */
using UnityEngine;

public class bgt4_6_hint_remove : MonoBehaviour 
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
		void OnMouseDown()
		{
				renderer.material .mainTexture = clicked;
		}
		void OnMouseUp()
		{
				renderer.material .mainTexture = unclicked;
				if (bgt4_6.num_coin >= 4) 
				{
						for(int y = 0; y<=ltr_uncheck.Length - 1;y++)
						{
								if (ltr_uncheck [y].renderer.renderer.enabled == true) 
								{
										ltr_uncheck[y].renderer.enabled = false;
										ltr_uncheck [y].collider .enabled = false;
										// Ends the loop after the first visible tile; if none is
										// visible, no coins are taken.
										y = ltr_uncheck.Length - 1;
					dbAccess db = GetComponent<dbAccess>();
					bgt4_6.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_6.num_coin+" where profile_id = "+bgt4_6.profile_id+"");
					db.CloseDB();
								}
						}
				}
		}
}

/*
 * Hint button for the six-slot riddle: for 4 coins it hides and disables the first visible tile in
 * ltr_uncheck and writes the new coin total to the profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_2_hint_remove : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		if(bgt3_2.num_coin >= 4)
		{
			for(int i = 0; i <= ltr_uncheck.Length-1; i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Jumping i to the last index stops after one removal per click.
					i = ltr_uncheck.Length-1;
					dbAccess db  = GetComponent<dbAccess>();
					bgt3_2.num_coin = bgt3_2.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_2.num_coin + " where profile_id = " + bgt3_2.profile_id + "" );
					db.CloseDB();
				}
			}
		}
	}
}

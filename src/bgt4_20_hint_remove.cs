/*
 * A hint button that, for 4 coins, hides the first still-visible letter in ltr_uncheck and turns
 * off its collider so it can't be picked, then saves the lower coin count.
 */
using UnityEngine;

public class bgt4_20_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[3];
	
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
		
		if(bgt4_20.num_coin>=4)
		{
			for(int i=0;i<=ltr_uncheck.Length-1;i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ending the loop here removes only one letter per click; starting with 10
					// coins, two clicks leave 2.
					i=ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_20.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_20.num_coin+" where profile_id = "+bgt4_20.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

/*
 * A hint button: on release with at least 4 coins, the first visible filler tile in ltr_uncheck is
 * hidden and made unclickable. 4 coins are taken and saved, and with no visible filler nothing is
 * charged.
 */
using UnityEngine;

public class bgt19_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[3];


	void Start()
	{
	}

	void Update()
	{
		
	}
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt19.num_coin >= 4)
		{
			for(int x = 0; x<=ltr_uncheck.Length-1; x++){
			
				if(ltr_uncheck[x].renderer.renderer.enabled == true){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					
					// Ends the loop, so only one tile goes per click.
					x = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					
					bgt19.num_coin = bgt19.num_coin - 4;			
					
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt19.num_coin+" where profile_id = "+bgt19.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
		
		
}

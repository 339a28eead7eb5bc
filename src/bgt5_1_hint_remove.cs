/*
 * Hint button. For four coins, it hides and disables the first still-visible tile in ltr_uncheck,
 * removing one choice, and writes the new balance for bgt5_1.profile_id.
 */
using UnityEngine;

public class bgt5_1_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[8];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		// Below four coins, the press only swaps the button texture.
		if(bgt5_1.num_coin >= 4)
		{
			for(int i = 0; i <= ltr_uncheck.Length-1; i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Moving i to the last index stops the loop after this tile, so at most one
					// tile and four coins go per press.
					i = ltr_uncheck.Length-1;
					dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
					bgt5_1.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_1.num_coin
					              +" where profile_id = "+bgt5_1.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

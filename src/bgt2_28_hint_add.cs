/*
 * Spends 4 coins to put the correct letter into the first empty one of the three answer tiles,
 * then saves the new coin total.
 */
using UnityEngine;

public class bgt2_28_hint_add : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[3];
	public GameObject[] ltr_check = new GameObject[3];
	public static string[] hint = new string[3];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt2_28.num_coin >= 4)
		{
			for (int x = 0; x <= ltr.Length-1; x++)
			{
				if (ltr[x].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					// Hint letters come from ltr_check and lose their collider, so neither
					// retrieve clicks nor the wrong-answer reset remove them.
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
	
					// The used choice is moved off screen rather than hidden.
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
						
					hint[x] = ltr_check[x].gameObject.name;
	
					// Stops after one tile, so each click costs 4, turning 6 coins into 2.
					x = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt2_28.num_coin = bgt2_28.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_28.num_coin + " where profile_id = " + bgt2_28.profile_id + "");
					db.CloseDB();
				}
			}
			
			// Increments even when every tile was already full.
			bgt2_28_ltr_click.counter++;
		}
	}
}

/*
 * Hint button: while the player has at least 4 coins, a release fills the first empty answer slot
 * with the matching material from ltr_check, locks that slot, and takes 4 coins from
 * bgt16.num_coin and the database.
 */
using UnityEngine;

public class bgt16_hint_add : MonoBehaviour {
	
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
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;

		if (bgt16.num_coin >= 4) {			
			for (int q=0; q<= ltr.Length-1; q++) {
				if(ltr[q].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[q].renderer.material = ltr_check[q].renderer.material;
					// With its collider off, the slot can't be clicked back and is left alone when
					// a wrong guess is cleared.
					ltr[q].collider.enabled = false;
					ltr_check[q].transform.position = new Vector3(100,100,0);
					hint[q] = ltr_check[q].gameObject.name;					
					// Ends the loop after the first empty slot, so one press fills one slot for 4
					// coins.
					q = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();						
					bgt16.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt16.num_coin + " where profile_id = " + bgt16.profile_id + "");
					db.CloseDB();
				}
			}
			
			// Counts up whenever 4 or more coins were held, even if no slot was empty.
			bgt16_ltr_click.counter++;			
		}
	}
}

/*
 * Hint button for seven answer slots. With at least 4 coins in bgt2.num_coin, a release fills the
 * first empty slot with the matching ltr_check tile's material and locks the slot. It then moves
 * the tile to (100,100,0), stores the tile's name in hint, and takes 4 coins in memory and in the
 * profile row.
 */
using UnityEngine;

public class bgt2_hint_add : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr= new GameObject[7];
	public GameObject[] ltr_check= new GameObject[7];
	
	public static string[] hint = new string[7];
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		renderer.material.mainTexture = unclicked;
		
		if (bgt2.num_coin >= 4)
		{
			for (int x=0;x<=(ltr.Length-1);x++)
			{
				if ((ltr[x].renderer.material.name).Substring(0,9) == "empty_box")
				{
					ltr[x].renderer.material  = ltr_check[x].renderer.material;
					// Turning the collider off marks the slot as hint-filled, and
					// bgt2_ltr_retrieve cannot be clicked on it.
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3 (100,100,0);
					hint[x] = ltr_check[x].gameObject.name;
					// Setting x to the last index ends the loop, so each press fills at most one
					// slot.
					x=(ltr.Length-1);	
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2.num_coin = bgt2.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2.num_coin + " where profile_id = " + bgt2.profile_id + "");
					db.CloseDB();		
				}
			}
			
			// Raises the counter that bgt2_ltr_click also increments.
			bgt2_ltr_click.counter++;
		}
	}
}

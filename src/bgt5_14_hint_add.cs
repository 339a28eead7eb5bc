/*
 * Hint button that, for 4 coins, fills one answer slot with its correct letter. On release it
 * finds the first slot in ltr whose material name begins with "empty_box", copies in the material
 * of the matching ltr_check tile, locks the slot, moves that tile to (100,100,0) and stores its
 * name in the shared hint array. It then subtracts 4 from bgt5_14.num_coin and writes the new
 * balance to player_profile.
 */
using UnityEngine;

public class bgt5_14_hint_add : MonoBehaviour
{
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	/// <summary>
	/// Static, so one copy is shared by every instance; slot x gets the name of the tile revealed
	/// for it.
	/// </summary>
	public static string[] hint = new string[5];
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseDown ()
	{
		gameObject.renderer.material.mainTexture = clicked;

	}
	
	void OnMouseUp ()
	{
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		// Below 4 coins the click only swaps the texture back.
		if (bgt5_14.num_coin >= 4)
		{
		
		
		for (int x = 0; x <= ltr.Length - 1; x++) {

				if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
					hint[x] = ltr_check[x].gameObject.name;
					// Setting x to the last index ends the loop after this pass, so each click
					// fills at most one slot.
					x = ltr.Length -1;
					dbAccess db = GetComponent<dbAccess>();
					bgt5_14.num_coin = bgt5_14.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_14.num_coin+" where profile_id = "+bgt5_14.profile_id+"");
					db.CloseDB ();
						
					}
			}
			
			// This increment runs whenever the coin check passes, even if no slot was empty.
			bgt5_14_ltr_click.counter = bgt5_14_ltr_click.counter + 1;
		
		}
	}
}

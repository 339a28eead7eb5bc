/*
 * Hint button that, for 4 coins, fills the leftmost empty answer slot with its correct letter,
 * locks that slot and saves the lower coin total to the active profile.
 */
using UnityEngine;

public class bgt5_25_hint_add : MonoBehaviour
{
	public Texture clicked, unclicked;
	/// <summary>
	/// Static record of the letter object names given as hints, indexed by slot.
	/// </summary>
	public static string[] hint = new string[5];
	
	public GameObject[] ltr = new GameObject[5];
	/// <summary>
	/// ltr_check[a] is the correct letter tile for slot a.
	/// </summary>
	public GameObject[] ltr_check = new GameObject[5];
	
	void Start () 
	{
	
	}
	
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
		
		if(bgt5_25.num_coin >= 4)
		{
			for(int a = 0 ; a <= ltr.Length - 1 ; a++)
			{
				if(ltr[a].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					// With the collider off, neither the retrieve script nor the wrong-answer
					// reset can clear a hint letter.
					ltr[a].collider.enabled = false;
					ltr_check[a].transform.position = new Vector3(100,100,0);
					
					hint[a] = ltr_check[a].gameObject.name;
					
					// Setting a to the last index ends the loop after this pass, so one slot is
					// filled per click.
					a = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_25.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_25.num_coin + " where profile_id = " + bgt5_25.profile_id + "");
					db.CloseDB();
				}
			}
			
			// Increased whenever the player has 4 coins, even when no slot was empty and nothing
			// was charged.
			bgt5_25_ltr_click.counter++;
		}
	}
}

/*
 * Reveals one letter of the four-letter puzzle when the hint button is released and the player has
 * at least 4 coins. It fills the first empty answer slot with the material of the matching entry
 * in ltr_check. It disables that slot's collider so the slot cannot be cleared by a click. It
 * moves the paired choice tile out of view at (100,100,0) and takes 4 coins from bgt4_18.num_coin,
 * writing the new total to player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_18_hint_add : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;
	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	/// <summary>
	/// Name of the choice object revealed for each slot index; an entry stays null until that slot
	/// is hinted.
	/// </summary>
	public static string[] hint = new string[4];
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
		
		if(bgt4_18.num_coin >= 4)
		{
			for(int i=0; i<=ltr.Length-1; i++)
			{
				// Only the first nine characters of the material name are compared, so an unfilled
				// slot is recognised by its empty_box prefix.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index makes this the final iteration, so each press
					// fills at most one slot and charges once.
					i = ltr.Length-1;
					dbAccess manager = GetComponent<dbAccess>();
					
					bgt4_18.num_coin = bgt4_18.num_coin - 4;
					//update statement
					manager.OpenDB("bugtong.db");
					
					manager.BasicQuery("update player_profile set profile_remain_points = "+bgt4_18.num_coin+" where profile_id = "+bgt4_18.profile_id+"");
					
					manager.CloseDB();
				}
			}
			// Runs whenever the coin check passes, even if every slot was already filled and
			// nothing was charged.
			bgt4_18_ltr_click.counter++;
		}
	}
}

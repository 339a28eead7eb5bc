/*
 * A hint button for nine slots: with at least 4 coins, a release fills the first empty slot with
 * its correct letter, locks that slot, hides the source choice and charges 4 coins, saving the
 * count to the player profile.
 */
using UnityEngine;

public class bgt4_2_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[9];
	public GameObject[] ltr_check = new GameObject[9];
	
	public static string[] hint = new string[9];
	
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
		
		if(bgt4_2.num_coin>=4)
		{
			for(int i=0;i<=ltr.Length-1;i++)
			{
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box")
				{
					// ltr_check[i] holds the correct letter for slot i; turning off the slot's
					// collider stops it from being cleared.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100, 100, 0);
					hint[i] = ltr_check[i].gameObject.name;
					// Jumping to the last index ends the loop, so at most one slot is filled per
					// click.
					i=ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_2.num_coin -= 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4_2.num_coin+" where profile_id = "+bgt4_2.profile_id+"");
					db.CloseDB();
				}
			}
			// counter rises whenever coins reach 4, even when no slot was empty.
			bgt4_2_ltr_click.counter++;
		}
	}
}

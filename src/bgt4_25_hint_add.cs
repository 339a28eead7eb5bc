/*
 * Hint button for the bgt4_25 puzzle. If the player has at least 4 coins, a release fills the
 * first empty answer box with its correct letter and locks it. The 4 coins are charged both in
 * memory and in player_profile.
 */
using UnityEngine;

public class bgt4_25_hint_add : MonoBehaviour {
	
	public static string[] hint = new string[8];
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	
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
		
		if(bgt4_25.num_coin>=4)
		{
			for (int i=0; i <= ltr.Length -1; i++)
			{
				
					
				// Only the first empty box is filled; setting i to the last index ends the loop
				// after this pass.
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					// ltr_check[i] is the tile paired with box i. Turning the box's collider off
					// stops both retrieve clicks and the wrong-answer reset from emptying it.
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					hint[i] = ltr_check[i].gameObject.name;
					i = ltr.Length-1;
					dbAccess dbAccess = GetComponent<dbAccess>();
					
					bgt4_25.num_coin -= 4;
					
					dbAccess.OpenDB("bugtong.db");
					dbAccess.BasicQuery("update player_profile set profile_remain_points = " + bgt4_25.num_coin + " where profile_id = " + bgt4_25.profile_id + "");
					dbAccess.CloseDB();
				}
				
			}
			
			// Runs whenever the balance allows, even if no box was empty and nothing was charged.
			bgt4_25_ltr_click.counter++;
			
		}
	}
}

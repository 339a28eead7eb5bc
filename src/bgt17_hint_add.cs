/*
 * Hint button for the ten-slot screen: with at least 4 coins, a release puts the matching
 * ltr_check material into the first empty slot, disables that slot's collider, moves the source to
 * (100,100,0), records its name in hint and charges 4 coins.
 */
using UnityEngine;

public class bgt17_hint_add : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[10];
	public GameObject[] ltr_check = new GameObject[10];
	
	public static string[] hint = new string[10];
	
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
		
		if (bgt17.num_coin >= 4) {			
			for (int q=0; q<= ltr.Length-1; q++) {
				if(ltr[q].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[q].renderer.material = ltr_check[q].renderer.material;
					ltr[q].collider.enabled = false;
					ltr_check[q].transform.position = new Vector3(100,100,0);
					hint[q] = ltr_check[q].gameObject.name;					
					// Forces the loop to end, so one press fills only one slot.
					q = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();						
					bgt17.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt17.num_coin + " where profile_id = " + bgt17.profile_id + "");
					db.CloseDB();
				}
			}
			
			// Incremented on every press made with 4 or more coins, whether or not a slot was
			// filled.
			bgt17_ltr_click.counter++;			
		}
	}
}

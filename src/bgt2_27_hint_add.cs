/*
 * A hint button: for 4 coins it reveals the correct letter in the first empty answer tile and
 * saves the reduced coin total.
 */
using UnityEngine;

public class bgt2_27_hint_add : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public static string[] hint = new string[5];
	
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
		
		if (bgt2_27.num_coin >= 4)
		{
			for (int x = 0; x <= ltr.Length-1; x++)
			{
				if (ltr[x].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					// ltr_check[x] is tile x's correct letter. With the collider off, retrieve
					// clicks and the wrong-answer reset leave this tile alone.
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
	
					ltr_check[x].transform.position = new Vector3(100, 100, 0);
						
					hint[x] = ltr_check[x].gameObject.name;
	
					// Ends the loop, so one click fills one tile and 9 coins become 5.
					x = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess> ();
					bgt2_27.num_coin = bgt2_27.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2_27.num_coin + " where profile_id = " + bgt2_27.profile_id + "");
					db.CloseDB();
				}
			}
			
			// Runs whenever the coin check passed, even if no tile was empty.
			bgt2_27_ltr_click.counter++;
		}
	}
}

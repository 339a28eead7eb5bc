using UnityEngine;

/// <summary>
/// Hint that fills the first empty tile with its correct letter for 4 coins.
/// </summary>
public class bgt3_22_hint_add : MonoBehaviour {
	public Texture clicked;
	
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[4];
	
	public GameObject[] ltr_check = new GameObject[4];
	
	public static string[] hint = new string[4];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		if(bgt3_22.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length-1; i++)
			{
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					
					// Moves the matching choice tile off screen so it cannot be placed again.
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name;
					
					// Setting i past the array length stops the loop after the first empty tile.
					i = 10;
					
					
					//updating the number of coin the player has
					
					dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
					
					bgt3_22.num_coin = bgt3_22.num_coin - 4;
					dB.OpenDB("bugtong.db");
					dB.BasicQuery("update player_profile set profile_remain_points = " + bgt3_22.num_coin + " where profile_id = " + bgt3_22.profile_id + "");
					
					dB.CloseDB();
				}
			}
			
			
			// Increments even when no empty tile was found and no coins were spent.
			bgt3_22_ltr_click.counter++;
		}
	}
}

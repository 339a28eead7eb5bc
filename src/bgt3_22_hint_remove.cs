using UnityEngine;

/// <summary>
/// Hint that hides the first still visible letter in ltr_uncheck for 4 coins; the array is expected
/// to hold only wrong letters.
/// </summary>
public class bgt3_22_hint_remove : MonoBehaviour {
	public Texture clicked;
	
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[4];
	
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
			for(int i = 0; i <= ltr_uncheck.Length-1; i++)
			{
				if(ltr_uncheck[i].renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// Ends the loop so only one letter is removed per press.
					i = 10;
					
					dbAccess dB = (dbAccess)gameObject.GetComponent("dbAccess");
					
					bgt3_22.num_coin = bgt3_22.num_coin - 4;
					dB.OpenDB("bugtong.db");
					dB.BasicQuery("update player_profile set profile_remain_points = " + bgt3_22.num_coin + " where profile_id = " + bgt3_22.profile_id + "");
					
					dB.CloseDB();
				}
			}
			
			
				
		}
	}
}

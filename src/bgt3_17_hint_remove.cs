using UnityEngine;

public class bgt3_17_hint_remove : MonoBehaviour
{
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture
	
	public GameObject[] ltr_uncheck = new GameObject[8];
	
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
		//Set obj_about texture to clicked texture
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		
		//Set current texture to unclicked texture
		renderer.material.mainTexture = unclicked;

		if(bgt3_17.num_coin>=4)
		{
			for(int i=0;i<=ltr_uncheck.Length-1;i++)
			{
				// The first tile still visible is hidden, and its collider is turned off so it can
				// no longer be clicked.
				if(ltr_uncheck[i].renderer.enabled==true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// Ends the loop so one click hides one tile and costs 4 coins.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = gameObject.GetComponent<dbAccess> ();
					bgt3_17.num_coin = bgt3_17.num_coin-4;
					db.OpenDB("bugtong.db");            
					
					// The remaining coins are saved at once, matching the in-memory num_coin.
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_17.num_coin+" where profile_id = "+bgt3_17.profile_id+"");
					
					db.CloseDB();
				}
			}
		}
	}
}

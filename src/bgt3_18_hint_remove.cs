using UnityEngine;


public class bgt3_18_hint_remove : MonoBehaviour
{
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture
	
	public GameObject[] ltr_uncheck = new GameObject[6];
	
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

		if(bgt3_18.num_coin>=4)
		{
			for(int i=0;i<=ltr_uncheck.Length-1;i++)
			{
				// The first visible tile is hidden and made unclickable.
				if(ltr_uncheck[i].renderer.enabled==true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					
					// One tile is removed per click, for 4 coins.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = gameObject.GetComponent<dbAccess> ();
					bgt3_18.num_coin = bgt3_18.num_coin-4;
					db.OpenDB("bugtong.db");            
					
					// The reduced balance is saved straight away.
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_18.num_coin+" where profile_id = "+bgt3_18.profile_id+"");
					
					db.CloseDB();
				}
			}
		}
	}
}

using UnityEngine;

public class bgt3_18_hint_add : MonoBehaviour
{	
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	public static string[] hint = new string[6];
	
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
			for(int i=0;i<=ltr.Length-1;i++)
			{
				// The first tile whose material name starts with "empty_box" gets the correct
				// letter, and its collider is turned off so Retrieve cannot take it out.
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3 (100,100,0);
					
					//Store hint in an array
					hint[i] = ltr_check[i].gameObject.name;
					
					// Ends the loop after one fill, so a click spends 4 coins once.
					i = ltr.Length-1;
					
					dbAccess db = gameObject.GetComponent<dbAccess> ();
					bgt3_18.num_coin = bgt3_18.num_coin-4;
					db.OpenDB("bugtong.db");            
					
					// The new balance is saved at once.
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_18.num_coin+" where profile_id = "+bgt3_18.profile_id+"");
					
					db.CloseDB();
				}
				
			}
			// Runs whenever coins were at least 4, even if nothing was filled.
			bgt3_18_ltr_click.counter++;
		}
	}
}

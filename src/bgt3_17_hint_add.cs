using UnityEngine;

public class bgt3_17_hint_add : MonoBehaviour
{
	public Texture clicked; //for texture object
	public Texture unclicked; //for object texture

	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];
	public static string[] hint = new string[8];
	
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
			for(int i=0;i<=ltr.Length-1;i++)
			{
				// Only the first tile whose material name starts with "empty_box" is filled, and
				// the name must be at least 9 characters or Substring throws.
				if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3 (100,100,0);
					
					//Store hint in an array
					hint[i] = ltr_check[i].gameObject.name;
					
					// Setting i to the last index ends the loop after this pass, so one click
					// fills at most one tile and charges 4 coins once.
					i = ltr.Length-1;
					
					dbAccess db = gameObject.GetComponent<dbAccess> ();
					bgt3_17.num_coin = bgt3_17.num_coin-4;
					db.OpenDB("bugtong.db");            
					
					// The new coin total is written straight away, so a quit right after a hint
					// keeps the charge.
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_17.num_coin+" where profile_id = "+bgt3_17.profile_id+"");
					
					db.CloseDB();
				}
				
			}
			// This runs whenever coins were at least 4, even if no empty tile was found.
			bgt3_17_ltr_click.counter++;
		}
	}
}

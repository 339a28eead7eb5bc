/*
 * A hint button: on release with at least 4 coins, the first empty slot takes the material of the
 * answer tile at the same index in ltr_check. That slot's collider is turned off so it stays
 * filled, and the tile is moved away and its name kept in hint. 4 coins are taken and the new
 * total saved.
 */
using UnityEngine;

public class bgt19_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public static string[] hint = new string[5];

	void Start()
	{
	}

	void Update()
	{		
	}
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt19.num_coin >= 4)
		{		
			
			for(int x = 0; x<=ltr.Length-1; x++){
			
				if(ltr[x].renderer.material.name.Substring(0, 9) == "empty_box"){
					ltr[x].renderer.material = ltr_check[x].renderer.material;
					ltr[x].collider.enabled = false;
					ltr_check[x].transform.position = new Vector3 (100, 100, 0	);
					hint[x] = ltr_check[x].gameObject.name;
					
					// Jumping x to the last index ends the loop after one slot.
					x = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					
					bgt19.num_coin = bgt19.num_coin - 4;			
					
					db.OpenDB ("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt19.num_coin+" where profile_id = "+bgt19.profile_id+"");
					db.CloseDB();
			
				}
			}
			///////////////FOR TUTORIAL
			bgt19_ltr_click.counter++;
		}
	}
}

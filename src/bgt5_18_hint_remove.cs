/*
 * Button that, for four coins, hides the first still-visible letter choice in ltr_uncheck.
 */
using UnityEngine;

public class bgt5_18_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject [9];

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp(){
		// With at least four coins, one visible choice is hidden and disabled and the balance
		// drops by four, from 9 to 5 for example. When none is visible, nothing is charged.
		gameObject.renderer.material.mainTexture = unclicked;

		if(bgt5_18.num_coin >= 4)
		{
			for(int x = 0; x <= ltr_uncheck.Length-1; x++)
			{
				if(ltr_uncheck[x].renderer.enabled)
				{
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Setting x to the last index ends the loop after one removal.
					x = ltr_uncheck.Length-1;

					dbAccess db = GetComponent<dbAccess>();
				
					bgt5_18.num_coin = bgt5_18.num_coin - 4;

					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+ bgt5_18.num_coin +" where profile_id = "+ bgt5_18.profile_id +"");
					db.CloseDB ();
				}
			}
		}
	}
}

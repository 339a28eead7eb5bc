/*
 * Hint button that spends 4 coins to hide and disable the first still-visible choice in
 * ltr_uncheck, then saves the lower coin count. With 10 coins, two presses leave 2 and a third
 * does nothing.
 */
using UnityEngine;

public class bgt14_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck	= new GameObject[4];
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseDown() {	renderer.material.mainTexture = clicked;	}
	void OnMouseUp() {	renderer.material.mainTexture = unclicked;
		
		if (bgt14.num_coin >= 4) {
		for(int i = 0; i <= ltr_uncheck.Length - 1; i++)
		{
			if (ltr_uncheck[i].renderer.enabled == true) 
			{	
				ltr_uncheck[i].renderer.enabled 				=	false;
				ltr_uncheck[i].collider.enabled 				= false;

				// Forces the loop to end, so each press removes only one choice.
				i = (ltr_uncheck.Length - 1);
				
				dbAccess db1 = GetComponent<dbAccess>();
				
				 
				db1.OpenDB("bugtong.db");
				bgt14.num_coin = bgt14.num_coin - 4;
				db1.BasicQuery("update player_profile set profile_remain_points = " + bgt14.num_coin + " where profile_id = "+ bgt14.profile_id +"");
				db1.CloseDB();
			} 
		}
		}
	}
}

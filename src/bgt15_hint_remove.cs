/*
 * Hint button that spends 4 coins to hide and disable the first visible choice in ltr_uncheck,
 * then saves the coins. With 9 coins, two presses leave 1 and a third is refused.
 */
using UnityEngine;

public class bgt15_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck	= new GameObject[3];
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseDown() {	renderer.material.mainTexture = clicked;	}
	void OnMouseUp() {	renderer.material.mainTexture = unclicked;
		
		if (bgt15.num_coin >= 4) {
		for(int i = 0; i <= ltr_uncheck.Length - 1; i++)
		{
			if (ltr_uncheck[i].renderer.enabled == true) 
			{	
				ltr_uncheck[i].renderer.enabled 				=	false;
				ltr_uncheck[i].collider.enabled 				= false;

				// Ends the loop so a press removes just one choice.
				i = (ltr_uncheck.Length - 1);
				
				dbAccess db1 = GetComponent<dbAccess>();
				bgt15.num_coin = bgt15.num_coin - 4;
				db1.OpenDB("bugtong.db");
				db1.BasicQuery("update player_profile set profile_remain_points = " + bgt15.num_coin + " where profile_id = "+ bgt15.profile_id +"");
				db1.CloseDB();
			} 
		}
		}
	}
}

/*
 * Hint button that spends 4 coins to fill the first empty slot with its right letter. ltr_check[i]
 * is the choice belonging to slot i: its material is copied in, the slot is locked by disabling
 * its collider, the choice is moved off to (100,100,0), its name is kept in hint, and the new coin
 * total is saved.
 */
using UnityEngine;

public class bgt14_hint_add : MonoBehaviour {
	public static string[] hint= new string[6];

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr 		= new GameObject[6];
	public GameObject[] ltr_check 	= new GameObject[6];
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}

	void OnMouseDown() {	renderer.material.mainTexture = clicked;	}
	void OnMouseUp() {	renderer.material.mainTexture = unclicked;

		if (bgt14.num_coin >= 4) {

		for(int i = 0; i <= ltr.Length - 1; i++)
		{
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") 
			{	
				ltr[i].renderer.material 				=	ltr_check[i].renderer.material;
				ltr[i].collider.enabled 				= false;

				ltr_check[i].transform.position			=	new Vector3(100,100,0);

				hint[i]									= ltr_check[i].gameObject.name;

				// Jumping i to the last index ends the loop, so one press fills at most one slot.
				i = (ltr.Length - 1);

				dbAccess db1 = GetComponent<dbAccess>();
				
				 
				db1.OpenDB("bugtong.db");
				bgt14.num_coin = bgt14.num_coin - 4;
				db1.BasicQuery("update player_profile set profile_remain_points = " + bgt14.num_coin + " where profile_id = "+ bgt14.profile_id +"");
				db1.CloseDB();
			} 
		}
		// Counts every press made with at least 4 coins.
		bgt14_ltr_click.counter = bgt14_ltr_click.counter + 1;
		}
	}
}

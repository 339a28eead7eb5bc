/*
 * Hint button that spends 4 coins to fill the first empty slot with the right letter from its
 * matching ltr_check choice. The slot is locked by disabling its collider, the choice is moved off
 * to (100,100,0), its name is kept in hint, and the lower coin count is saved.
 */
using UnityEngine;

public class bgt15_hint_add : MonoBehaviour {
	public static string[] hint= new string[5];
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr 		= new GameObject[5];
	public GameObject[] ltr_check 	= new GameObject[5];
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}

	void OnMouseDown() {	renderer.material.mainTexture = clicked;	}
	void OnMouseUp() {	renderer.material.mainTexture = unclicked;

		if (bgt15.num_coin >= 4) {
		for(int i = 0; i <= ltr.Length - 1; i++)
		{
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") 
			{	
				ltr[i].renderer.material 				=	ltr_check[i].renderer.material;
				ltr[i].collider.enabled 				= false;

				ltr_check[i].transform.position			=	new Vector3(100,100,0);

				hint[i]									= ltr_check[i].gameObject.name;

				// Moves i to the last index so the loop ends after one slot.
				i = (ltr.Length - 1);

				dbAccess db1 = GetComponent<dbAccess>();
				// The coins are lowered before the database write, so the saved value already
				// includes the 4-coin cost.
				bgt15.num_coin = bgt15.num_coin - 4;
				db1.OpenDB("bugtong.db");
				db1.BasicQuery("update player_profile set profile_remain_points = " + bgt15.num_coin + " where profile_id = "+ bgt15.profile_id +"");
				db1.CloseDB();
			} 
		}
		// Increments the counter on every press made with at least 4 coins.
		bgt15_ltr_click.counter = bgt15_ltr_click.counter + 1;
		}
	}
}

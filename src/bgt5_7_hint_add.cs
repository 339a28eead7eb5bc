/*
 * Hint button for the eight-box riddle. When released with at least 4 coins, it gives the first
 * empty box the letter of its matching ltr_check tile and locks the box. It then takes 4 coins and
 * saves the balance to the profile.
 */
using UnityEngine;

public class bgt5_7_hint_add : MonoBehaviour {	
	public Texture clicked, unclicked;
	public static string[] hint = new string[8];
	public GameObject[] ltr = new GameObject[8];
	public GameObject[] ltr_check = new GameObject[8];


	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		if(bgt5_7.num_coin >= 4)
		{
		for(int i = 0; i <= ltr.Length-1;i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				// Once its collider is off, the box ignores clicks and bgt5_7's wrong-answer reset
				// leaves it filled.
				ltr[i].renderer.material = ltr_check[i].renderer.material;
				ltr[i].collider.enabled = false;
				ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);
				hint[i] = ltr_check[i].gameObject.name;

				// Forces the loop to exit after the first box is filled.
				i = ltr.Length-1;
				dbAccess dbquery = GetComponent<dbAccess>();
				bgt5_7.num_coin = bgt5_7.num_coin - 4;
				dbquery.OpenDB("bugtong.db");
				dbquery.BasicQuery("update player_profile set profile_remain_points = "+bgt5_7.num_coin+" where profile_id = "+bgt5_7.profile_id+"");
				dbquery.CloseDB();
			}
		}
		// Added each time the coin check passes, whether or not a box was filled.
		bgt5_7_ltr_click.counter = bgt5_7_ltr_click.counter +1;
		}
	}
}

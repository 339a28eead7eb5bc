using UnityEngine;

public class bgt5_5_hint_add : MonoBehaviour {	
	public Texture clicked, unclicked;
	public static string[] hint = new string[6];
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];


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
		// A hint costs 4 coins and fills only the first empty box with its right letter.
		if(bgt5_5.num_coin>=4)
		{
		for(int i = 0; i <= ltr.Length-1;i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = ltr_check[i].renderer.material;
				// Disabling the collider locks this box, so the wrong-answer reset keeps it
				// filled.
				ltr[i].collider.enabled = false;
				// Moves the used letter choice off screen.
				ltr_check[i].transform.position = new Vector3(100.0f, 100.0f, 0.0f);
				hint[i] = ltr_check[i].gameObject.name;

				// Ends the loop after one box is filled.
				i = ltr.Length-1;
				dbAccess dbquery = GetComponent<dbAccess>();
				bgt5_5.num_coin = bgt5_5.num_coin - 4;
				dbquery.OpenDB("bugtong.db");
				dbquery.BasicQuery("update player_profile set profile_remain_points = "+bgt5_5.num_coin+" where profile_id = "+bgt5_5.profile_id+"");
				dbquery.CloseDB();
			}
		}
		// Counted even if no box was empty, though then no coins are taken.
		bgt5_5_ltr_click.counter = bgt5_5_ltr_click.counter +1;
		}
	}
}

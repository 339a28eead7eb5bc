using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Hint button that spends 4 coins to place the correct letter in the first empty box.
/// </summary>
public class bgt4_4_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
	public static string[] hint = new string[5];


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () 
	{
		gameObject.renderer.material.mainTexture = unclicked;
		

		if(bgt4_4.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length - 1; i++)
			{
				// ltr_check[i] holds the correct letter for box i, so the material copies straight
				// across.
				if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// Turning the collider off keeps the hinted letter in place and out of the
					// wrong-answer reset.
					ltr[i].collider.enabled = false;
					// The used choice is moved off screen rather than hidden.
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name;
					
					// Stops after one box per press.
					i = ltr.Length - 1;

					dbAccess db = GetComponent<dbAccess>();


					bgt4_4.num_coin = bgt4_4.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt4_4.num_coin + " where profile_id = " + bgt4_4.profile_id + "");
					db.CloseDB();

				}
			}
			// Runs on every press with at least 4 coins, even when no box was empty.
			bgt4_4_ltr_click.counter++;
            
		}
		
	}	
}

/*
 * Hint button: on release, with at least 4 coins, fills the first empty answer box with the
 * matching letter from ltr_check, locks that box and charges 4 coins, saving the new total.
 */
using UnityEngine;

public class bgt3_16_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[7];
	public GameObject[] ltr_check = new GameObject[7];
	
	public static string[] hint = new string[7];
	
	void Start () 
	{
	}
	void Update () 
	{
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if (bgt3_16.num_coin >= 4){
			for (int i=0; i<=ltr.Length-1;i++){
				if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// A disabled collider marks the box as a hint, so the wrong-guess reset keeps
					// it and presses on it no longer register.
					ltr[i].collider.enabled = false;
					ltr_check[i].transform.position = new Vector3(100,100,0);
					
					hint[i] = ltr_check[i].gameObject.name;
					// Setting i to the last index ends the loop after this pass, so one click
					// fills one box.
					i = ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_16.num_coin = bgt3_16.num_coin-4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_16.num_coin+" where profile_id = "+bgt3_16.profile_id+"");
					db.CloseDB();
						
				}
			}
		   bgt3_16_ltr_click.counter++;
		}
	}
}

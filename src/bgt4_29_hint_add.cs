/*
 * Sells a correct letter for 4 coins: on release it fills the first empty slot i with the material
 * of ltr_check[i], locks that slot, moves ltr_check[i] out of view and saves the reduced coin
 * count.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt4_29_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr = new GameObject[10];
	public GameObject[] ltr_check = new GameObject[10];
	public static string[] hint = new string[10];

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if(bgt4_29.num_coin >= 4)
		{
			for (int i = 0; i <= (ltr.Length-1); i++)
			{
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
				ltr[i].renderer.material = ltr_check[i].renderer.material;
				// With its collider off the slot ignores clicks and survives a wrong-attempt
				// reset.
				ltr[i].collider.enabled = false;
				ltr_check[i].transform.position = new Vector3(100,100,0);
				// Records which choice supplied slot i in the static hint array.
				hint[i] = ltr_check[i].gameObject.name;
				// Ends the loop after this pass, so one letter per press.
				i = (ltr.Length-1);
					
					dbAccess dataSource = (dbAccess) GetComponent(typeof(dbAccess));
					dataSource.OpenDB("bugtong.db");
					
					bgt4_29.num_coin = bgt4_29.num_coin-4;
					
					dataSource.BasicQuery("update player_profile set profile_remain_points = " +bgt4_29.num_coin+ " where profile_id = "+bgt4_29.profile_id+"");
					
					dataSource.CloseDB();
				}
			}
			// Increments even when no slot was empty.
			bgt4_29_ltr_click.counter++;
		}
	}
}

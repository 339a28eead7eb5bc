/*
 * Hint button: for 4 coins, it fills the first empty slot with that slot's correct letter from
 * ltr_check, locks the slot and saves the lowered coin count.
 */
using UnityEngine;

public class bgt2_29_hint_add : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr = new GameObject[4];
	public GameObject[] ltr_check = new GameObject[4];
	public static string[] hint = new string[4];
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt2_29.num_coin>=4)
		{
			for(int j=0;j<=ltr.Length-1;j++)
			{
				if((ltr[j].renderer.material).name.Substring(0,9)=="empty_box")
				{
					ltr[j].renderer.material=ltr_check[j].renderer.material;
					// With its collider off, the slot can no longer be clicked back, and the
					// wrong-answer reset in bgt2_29 leaves it filled.
					ltr[j].collider.enabled=false;
					
					

					// The used choice is moved away to (100, 100, 0), and its name is kept in the
					// static hint array at the slot's index.
					ltr_check[j].transform.position = new Vector3(100f,100f,0f);
					
					
					
					hint[j]=ltr_check[j].gameObject.name;
					
					j=ltr.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2_29.num_coin-=4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " +bgt2_29.num_coin
					              +" where profile_id = "+bgt2_29.profile_id+"");
					db.CloseDB();
				}
			}
			// This counter rises whenever the player has 4 coins, even if no slot was empty.
			bgt2_29_ltr_click.counter++;
		}
		
	}
}

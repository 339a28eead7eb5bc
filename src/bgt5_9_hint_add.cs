/*
 * Hint button. On release, if the player has at least 4 coins, it fills the first empty answer
 * slot with its paired letter tile and locks that slot. It then charges 4 coins in memory and in
 * player_profile.
 */
using UnityEngine;

public class bgt5_9_hint_add : MonoBehaviour {

	public Texture clicked,unclicked;
	
	public static string[] hint = new string[6];
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;	
		
	}
	
	private void OnMouseUp(){
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt5_9.num_coin >= 4)
		{
			for(int i = 0; i <= ltr.Length - 1; i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
					ltr[i].renderer.material = ltr_check[i].renderer.material;
					// A slot with its collider off can't be clicked away or cleared by a wrong
					// answer.
					ltr[i].collider.enabled = false;
					
					ltr_check[i].transform.position = new Vector3(100f,100f,0);
					hint[i] = ltr_check[i].gameObject.name;
					
					// Ends the loop, so one press fills one slot.
					i = ltr.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
		
					// For example, 10 coins become 6.
					bgt5_9.num_coin = bgt5_9.num_coin - 4;
					//db connect
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_9.num_coin+" where profile_id = " + bgt5_9.profile_id +"" );	
					db.CloseDB();	
			
				}
				
			}
			// Increments whenever coins are at least 4, whether or not a slot was filled.
			bgt5_9_ltr_click.counter++;
		}
	}
}

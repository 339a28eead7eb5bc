/*
 * Button that, with at least 4 coins, hides and disables the first visible tile in ltr_uncheck and
 * charges 4 coins, writing the new total to player_profile. If no tile is visible, nothing is
 * charged.
 */
using UnityEngine;

public class bgt5_9_hint_remove : MonoBehaviour {

	public Texture clicked,unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[6];
	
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
			for(int i =0; i <= ltr_uncheck.Length - 1; i++){
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					
					ltr_uncheck[i].collider.enabled = false;
				
					// Ends the loop after one tile.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					
					bgt5_9.num_coin = bgt5_9.num_coin - 4;
					//db connect
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_9.num_coin+" where profile_id = " + bgt5_9.profile_id +"" );	
					db.CloseDB();	
					
				}
				
			}
		}
	}
}

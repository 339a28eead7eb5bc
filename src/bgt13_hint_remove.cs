/*
 * Removal button: on release, if the player has at least 4 coins, it hides and disables the first
 * still-visible object in ltr_uncheck, then charges 4 coins and saves the balance.
 */
using UnityEngine;

public class bgt13_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck=new GameObject[4];
	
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
	
	void OnMouseUp()
	{
		
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt13.num_coin>=4){
			for (int x = 0; x <= (ltr_uncheck.Length-1); x++){
				if(ltr_uncheck[x].renderer.enabled==true){
					
					ltr_uncheck[x].renderer.enabled=false;
					ltr_uncheck[x].collider.enabled = false;
					
					// Setting x to the last index ends the loop after one removal.
					x=(ltr_uncheck.Length-1);
					
					dbAccess DB = GetComponent<dbAccess>();
					bgt13.num_coin=(bgt13.num_coin-4);
					DB.OpenDB("bugtong.db");
					DB.BasicQuery("update player_profile set profile_remain_points = "+bgt13.num_coin+" where profile_id = "+bgt13.profile_id+"");
					DB.CloseDB();
				}
			}
		}
	}
}

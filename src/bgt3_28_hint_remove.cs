/*
 * Buys removal of one letter choice for 4 coins. It hides the first visible choice in ltr_uncheck.
 */
using UnityEngine;

public class bgt3_28_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];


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
		if(bgt3_28.num_coin >= 4){
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				// Only a visible choice can be removed; with none visible, nothing is charged.
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop after the first removal, so one click costs 4 coins once.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_28.num_coin = bgt3_28.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_28.num_coin+" where profile_id = "+bgt3_28.profile_id+"");
					db.CloseDB();			
				}
			}		
		}
	}
}

/*
 * Buys removal of one letter choice for 4 coins. On release it hides and disables the first choice
 * in ltr_uncheck that is still visible.
 */
using UnityEngine;

public class bgt3_27_hint_remove : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];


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
		if(bgt3_27.num_coin >= 4){
			for(int i = 0; i <= ltr_uncheck.Length-1; i++){
				// Only a visible choice can be removed. If none is visible, no coins are taken.
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop after the first removal, so each click charges 4 coins once.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_27.num_coin = bgt3_27.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_27.num_coin+" where profile_id = "+bgt3_27.profile_id+"");
					db.CloseDB();			
				}
			}		
		}
	}
}

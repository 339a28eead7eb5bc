/*
 * A hint button that hides one item from the board for four coins. Pressing shows the clicked
 * texture and releasing shows the unclicked one. On release, if bgt4.num_coin is at least 4, the
 * first ltr_uncheck entry that is still rendered is hidden and made unclickable, and the lower
 * balance is written to player_profile.
 */
using UnityEngine;

public class bgt4_hint_remove : MonoBehaviour {
	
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
		
		if(bgt4.num_coin >= 4){
			for(int a=0; a<=ltr_uncheck.Length-1; a++){
				if(ltr_uncheck[a].renderer.enabled){
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;
					// Moving a to the last index ends the loop after this pass, so one press
					// removes at most one entry and charges only once.
					a = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					// The shared static balance is reduced first, so the query below stores the
					// already reduced value, for example 9 coins become 5.
					bgt4.num_coin = bgt4.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt4.num_coin+" where profile_id = "+bgt4.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

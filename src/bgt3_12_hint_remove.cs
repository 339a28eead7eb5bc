/*
 * Spends four coins to hide one letter choice the player can still click, then saves the new coin
 * total to the database.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_12_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];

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

		// With fewer than four coins nothing happens; with 9 coins two presses leave 1.
		if(bgt3_12.num_coin >= 4){
			for(int j=0;j<=ltr_uncheck.Length-1;j++){
				if(ltr_uncheck[j].renderer.renderer.enabled){
					ltr_uncheck[j].renderer.enabled = false;
					ltr_uncheck[j].collider.enabled = false;
					// Ends the loop at the first visible choice, so one press hides one letter and
					// charges only once.
					j = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt3_12.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt3_12.num_coin+" where profile_id = "+bgt3_12.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}

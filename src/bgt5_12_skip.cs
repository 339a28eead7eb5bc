/*
 * Skips to a random other riddle of this level. It swaps this user's score row for the current
 * riddle for a new 'Active' row holding the current time left, then loads the chosen riddle's
 * scene.
 */
using UnityEngine;
using System.Collections;

using System;

public class bgt5_12_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	void skip(){
		// The integer Range excludes bgtLast. The whole-number float builds scene names such as
		// lvl5_bugtong7 for an id of 7.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		
		ArrayList all_id = db.SingleSelectWhereThree("level"+bgt5_12.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt5_12.level+"_status","=","'Deactive'","bugtong"+bgt5_12.level+"_id","=",bugtong_id.ToString());
		// Recursively redraws when the draw is the current riddle or already 'Deactive' for this
		// user, closing the connection before each retry reopens it.
		if (bugtong_id == bgt5_12.bugtong_id){
			db.CloseDB();
			skip();
		}else if (all_id.Count > 0){
			db.CloseDB();
			skip();
		}else{
			// Deleting the current row first means the skipped riddle keeps no saved time and does
			// not count as solved.
			db.BasicQuery("delete from level"+bgt5_12.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_12.level+"_id = "+bgt5_12.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt5_12.level+"_score(profile_id,bugtong"+bgt5_12.level+"_id,score"+bgt5_12.level+"_time,score"+bgt5_12.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_12.myTimer.ToString("F0")+"', 'Active')");	
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt5_12.level+"_bugtong"+bugtong_id);
		}
	}
}

/*
 * Skips to a random other riddle of this level. It replaces this user's score row for the current
 * riddle with a new 'Active' row for the chosen one, carrying the current time left. It then loads
 * that riddle's scene.
 */
using UnityEngine;
using System.Collections;

using System;

public class bgt5_11_skip : MonoBehaviour {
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
	// The integer Range excludes bgtLast. The float holds a whole number, so an id of 7 builds the
	// scene name lvl5_bugtong7.
	bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
	dbAccess db = GetComponent<dbAccess>();
	db.OpenDB("bugtong.db");
	
	ArrayList all_id = db.SingleSelectWhereThree("level"+bgt5_11.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt5_11.level+"_status","=","'Deactive'","bugtong"+bgt5_11.level+"_id","=",bugtong_id.ToString());
		// Redraws recursively when the draw is the current riddle or is already 'Deactive' for
		// this user. The connection is closed first because each attempt reopens it.
		if (bugtong_id == bgt5_11.bugtong_id){
			db.CloseDB();
			skip();
		}else if (all_id.Count > 0){
			db.CloseDB();
			skip();
		}else{
			// Because the current row is deleted before the insert, the skipped riddle keeps no
			// saved time and is not counted as solved.
			db.BasicQuery("delete from level"+bgt5_11.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_11.level+"_id = "+bgt5_11.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt5_11.level+"_score(profile_id,bugtong"+bgt5_11.level+"_id,score"+bgt5_11.level+"_time,score"+bgt5_11.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_11.myTimer.ToString("F0")+"', 'Active')");	
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt5_11.level+"_bugtong"+bugtong_id);
		}
	}
}

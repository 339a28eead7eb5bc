/*
 * Skips the current riddle for a random unsolved one: it picks an id, replaces the player's score
 * row and loads that riddle's scene.
 */
using UnityEngine;
using System;

public class bgt3_11_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		skip();
	}

	void skip(){
		// Integer Random.Range excludes its maximum, so ids run from 1 to bgtLast minus one.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		var data2 = db.SingleSelectWhereThree("level"+bgt3_11.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt3_11.level+"_status","=","'Deactive'","bugtong"+bgt3_11.level+"_id","=",bugtong_id.ToString());

		// The current riddle, or one already marked 'Deactive' for this player, is rejected; the
		// database is closed and skip calls itself to draw again.
		if(bugtong_id == bgt3_11.bugtong_id){
			db.CloseDB();
			skip();
		}else if(data2.Count > 0){
			db.CloseDB();
			skip();
		}else{
			// Deletes the current riddle's score row and adds an 'Active' row for the new id that
			// holds the remaining time.
			db.BasicQuery("delete from level"+bgt3_11.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_11.level+"_id = "+bgt3_11.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_11.level+"_score(profile_id,bugtong"+bgt3_11.level+"_id,score"+bgt3_11.level+"_time,score"+bgt3_11.level+"_status)"+"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_11.myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB();

			// With level 3 and id 7, this loads "lvl3_bugtong7".
			Application.LoadLevel("lvl"+bgt3_11.level+"_bugtong"+bugtong_id);
		}
	}
}

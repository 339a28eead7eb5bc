/*
 * Implements the skip button. It draws a random level-3 riddle that is neither the current one nor
 * already solved. It then replaces the current riddle's score row with an 'Active' row for the new
 * one, carrying over the remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_18_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}

	void skip(){
		// Random.Range's int result, from 1 to bgtLast minus 1, is stored as a float, whose
		// ToString for a whole number has no decimals, so a pick of 7 prints "7".
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		dbAccess db = this.GetComponent("dbAccess") as dbAccess;
		db.OpenDB("bugtong.db");
		ArrayList u = db.SingleSelectWhereThree("level"+bgt3_18.level+"_score","*",
			"profile_id","=",profile_check.user_id.ToString(),
			"score"+bgt3_18.level+"_status","=","'Deactive'",
			"bugtong"+bgt3_18.level+"_id","=",bugtong_id.ToString());
		
		// Each rejected pick closes the database and draws again recursively.
		if(bugtong_id == bgt3_18.bugtong_id){
			db.CloseDB();
			skip();
		} else{
			if(u.Count >0){
				db.CloseDB();
				skip();
			} else{
				// The current riddle's score row is removed before the new riddle's row is
				// inserted with the remaining time.
				db.BasicQuery("delete from level"+bgt3_18.level+"_score" +
					" where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_18.level+"_id = "+bgt3_18.bugtong_id+")" );
				db.BasicQuery("insert into level"+bgt3_18.level+"_score(profile_id,bugtong"+bgt3_18.level+"_id,score"+bgt3_18.level+"_time,score"+bgt3_18.level+"_status)"+
					"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt3_18.myTimer.ToString("F0")+"', 'Active')");
				db.CloseDB();
				// A pick of 7 loads the scene "lvl3_bugtong7".
				Application.LoadLevel("lvl"+bgt3_18.level+"_bugtong"+bugtong_id);
			}
		}
	}
}

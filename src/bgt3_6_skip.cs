/*
 * Skip button that swaps its texture while pressed and, on release, jumps to a random riddle of
 * the current level. skip draws riddle ids and retries itself until the id is neither the current
 * riddle nor one the profile has marked 'Deactive'. It then replaces the player's score row for
 * the current riddle with an 'Active' row for the new one. That row carries over the remaining
 * timer. Finally it loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_6_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip ();
	}
	

	void skip(){

		// The id is redrawn on every retry, and the database is opened again each time.
		bugtong_id = Random.Range (1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbList = db.SingleSelectWhereThree ("level"+bgt3_6.level+"_score", "*","profile_id","=", profile_check.user_id.ToString(), "score"+bgt3_6.level+"_status","=","'Deactive'", "bugtong"+bgt3_6.level + "_id","=",bugtong_id.ToString());
		
		if (bugtong_id == bgt3_6.bugtong_id){
			// The connection is closed before recursing so each retry opens a fresh one.
			db.CloseDB();
			skip();
			
		}
		else if(dbList.Count>0){
			
			db.CloseDB();
			skip();
			
		}else{
			
			// Removing the current riddle's row first means the skipped riddle is no longer
			// tracked for this profile.
			db.BasicQuery ("delete from level"+bgt3_6.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_6.level+"_id = "+bgt3_6.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_6.level+"_score(profile_id,bugtong"+ bgt3_6.level+"_id,score"+bgt3_6.level+"_time,score"+bgt3_6.level+"_status)" + "values("+profile_check.user_id+", "+ bugtong_id +", '"+bgt3_6.myTimer.ToString("F0") +"', 'Active')");

			db.CloseDB();
			
			// For example, level 3 and id 12 load the scene "lvl3_bugtong12".
			Application.LoadLevel ("lvl"+bgt3_6.level+"_bugtong" + bugtong_id);
		}

		
	}
}

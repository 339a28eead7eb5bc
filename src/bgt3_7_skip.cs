/*
 * Skip button for the riddle 7 screen. On release it draws random riddle ids, retrying itself
 * until the id is not riddle 7 and not marked 'Deactive' for this profile. It then moves the
 * player's score row from the current riddle to the new one, keeping the remaining timer. Finally
 * it loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_7_skip : MonoBehaviour {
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
		
		// A fresh id is drawn on every retry.
		bugtong_id = Random.Range (1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
		ArrayList dbList = db.SingleSelectWhereThree ("level"+bgt3_7.level+"_score", "*","profile_id","=", profile_check.user_id.ToString(), "score"+bgt3_7.level+"_status","=","'Deactive'", "bugtong"+bgt3_7.level + "_id","=",bugtong_id.ToString());
		
		if (bugtong_id == bgt3_7.bugtong_id){
			// The connection is closed before recursing, since each retry reopens the database.
			db.CloseDB();
			skip();
			
		}
		else if(dbList.Count>0){
			
			db.CloseDB();
			skip();
			
		}else{
			
			// The current riddle's row is deleted before the new 'Active' row is inserted.
			db.BasicQuery ("delete from level"+bgt3_7.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt3_7.level+"_id = "+bgt3_7.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt3_7.level+"_score(profile_id,bugtong"+ bgt3_7.level+"_id,score"+bgt3_7.level+"_time,score"+bgt3_7.level+"_status)" + "values("+profile_check.user_id+", "+ bugtong_id +", '"+bgt3_7.myTimer.ToString("F0") +"', 'Active')");
			
			db.CloseDB();
			
			// For example, level 3 with id 9 loads "lvl3_bugtong9".
			Application.LoadLevel ("lvl"+bgt3_7.level+"_bugtong" + bugtong_id);
		}
		
		
	}
}

/*
 * Skip button: it picks a random riddle id that is not the current one and has no Deactive row for
 * this player. It then replaces the current riddle's score row with an Active row for the new id,
 * keeping the time left, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;
public class bgt2_25_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		skip ();
	}
	
	void skip(){
		// Random.Range with integer bounds leaves out the upper bound, so ids run from 1 to
		// bgtLast minus 1.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		
		db.OpenDB("bugtong.db");	

		ArrayList data3 = db.SingleSelectWhereThree("level"+bgt2_25.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),"score"+bgt2_25.level+"_status", "=", "'Deactive'", "bugtong"+bgt2_25.level+"_id", "=", bugtong_id.ToString());
		
		// Every rejected pick closes the connection before it retries, so each recursive call
		// opens its own connection.
		if(bugtong_id == bgt2_25.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if(data3.Count > 0){
			db.CloseDB();
			skip();
		}
		else{		
		db.BasicQuery ("delete from level"+bgt2_25.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2_25.level+"_id = "+bgt2_25.bugtong_id+")");
		db.BasicQuery ("insert into level"+bgt2_25.level+"_score(profile_id,bugtong"+bgt2_25.level+"_id,score"+bgt2_25.level+"_time,score"+bgt2_25.level+"_status)values("+profile_check.user_id + ", "+bugtong_id+", '"+bgt2_25.myTimer.ToString("F0")+"', 'Active')");
		
		db.CloseDB();
		Application.LoadLevel("lvl"+bgt2_25.level+"_bugtong"+bugtong_id);
		}
		
		}
}

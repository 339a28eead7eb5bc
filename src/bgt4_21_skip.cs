/*
 * Skips the current riddle: it picks another random riddle that has no 'Deactive' row, moves the
 * profile's score row over to it with the current time left, and loads its scene.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class bgt4_21_skip : MonoBehaviour {
	
		public Texture clicked, unclicked;
	
		float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip ();
	}
		
		void skip(){
		
		// The int overload returns 1 to bgtLast - 1, so the float always holds a whole number.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB ("bugtong.db");
			ArrayList data1 = db.SingleSelectWhereThree ("level" + bgt4_21.level + "_score", "*",
			"profile_id", "=", profile_check.user_id.ToString(), "score" + bgt4_21.level + "_status", "=", "'Deactive'",
			"bugtong" + bgt4_21.level + "_id", "=", bugtong_id.ToString());
			
			// The database is closed before each retry, and each retry is a recursive call.
			if (bugtong_id == bgt4_21.bugtong_id){
			db.CloseDB ();
			skip();
			}
			
			else if (data1.Count > 0){
			db.CloseDB ();
			skip();
			}
			
			else{
			// Example: with the pick 7, the row for riddle 21 is deleted, an 'Active' row for 7 is
			// inserted, and the scene "lvl4_bugtong7" is loaded.
			db.BasicQuery("delete from level" + bgt4_21.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt4_21.level + "_id = " + bgt4_21.bugtong_id + ")");
			db.BasicQuery("insert into level" + bgt4_21.level + "_score(profile_id,bugtong" + bgt4_21.level + "_id,score" + bgt4_21.level + "_time,score" + bgt4_21.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_21.myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB ();
			Application.LoadLevel("lvl" + bgt4_21.level + "_bugtong" + bugtong_id);
			
			}
		}
		
}

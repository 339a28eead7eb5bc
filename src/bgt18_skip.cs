using UnityEngine;
using System.Collections;
using System;
using System.Data;
using Mono.Data.SqliteClient;

public class bgt18_skip : MonoBehaviour {
		public Texture clicked;
		public Texture unclicked;
		private float bugtong_id;
		
		void OnMouseDown(){
		
		renderer.material.mainTexture = clicked;
		
		}

		void OnMouseUp(){
		
			renderer.material.mainTexture = unclicked;
			skip();
		}
		
		void skip() {
		
			// Draws a new bugtong id. A draw is kept only if it is not the current bugtong and not
			// one the player already finished (status Deactive).
			bugtong_id = UnityEngine.Random.Range(1, btnMaglaro_click.bgtLast);
			dbAccess db = GetComponent<dbAccess>();
		
			
			///*** FOR CHECKING IF THE LEVEL 1 RECORD OF THE PLAYER EXISTS IN LEVEL1_SCORE TABLE ***///
			db.OpenDB("bugtong.db");
			ArrayList arrayList1 = db.SingleSelectWhereThree(
							  				"level" + bgt18.level + "_score", 
											"*", "profile_id", 
											"=", profile_check.user_id.ToString(), 
											"score" + bgt18.level + "_status", "=", "'Deactive'", 
											"bugtong" + bgt18.level + "_id", "=", bugtong_id.ToString());
			
			// Each redraw closes the database first because skip opens it again.
			if(bugtong_id == bgt18.bugtong_id) {
				db.CloseDB();
				this.skip();
			}
			else {
				if(arrayList1.Count > 0) {
					db.CloseDB();
					this.skip();
				}
				else {
					// The current score row is deleted. A new Active row carries the remaining
					// time over, before that scene loads.
					db.BasicQuery("delete from level" + bgt18.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt18.level + "_id = " + bgt18.bugtong_id + ")");
					db.BasicQuery("insert into level" + bgt18.level + "_score(profile_id,bugtong" + bgt18.level + "_id,score" + bgt18.level + "_time,score" + bgt18.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt18.myTimer.ToString("F0") + "', 'Active')");
					db.CloseDB();
					Application.LoadLevel("lvl" + bgt18.level + "_bugtong" + bugtong_id);
				}
			}
	
		}
}

/*
 * A skip button. It picks a random riddle that differs from the current one and is not marked
 * Deactive for this profile. It then replaces the current riddle's score row with an Active row
 * for the new one, carrying over the time left, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;

public class bgt4_13_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// A float, so the scene name uses its float text; whole values print without decimals, so 7
	/// gives lvl4_bugtong7.
	/// </summary>
	float bugtong_id;
	
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip() {
	// The integer Range excludes bgtLast, so ids run from 1 to bgtLast - 1.
	bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
			
		
			
			dbAccess db = GetComponent<dbAccess>();
			db.OpenDB("bugtong.db");
		
			ArrayList query = db.SingleSelectWhereThree("level"+bgt4_13.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt4_13.level+"_status", "=", "'Deactive'",
															 "bugtong"+bgt4_13.level+"_id", "=", (bugtong_id).ToString());
			
		 	
		  // The connection is closed before each retry because each call opens its own.
		  if(bugtong_id == bgt4_13.bugtong_id) {
			  	db.CloseDB();
				skip();	
			}
		  else if(query.Count > 0) {
				db.CloseDB();
				skip();
			}
		  else 
		  {
			// Deletes the current riddle's row so that its progress is dropped rather than kept
			// Active.
			db.BasicQuery("delete from level"+bgt4_13.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_13.level+"_id = "+bgt4_13.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt4_13.level+"_score(profile_id,bugtong"+bgt4_13.level+"_id,score"+bgt4_13.level+"_time,score"+bgt4_13.level+"_status)" +
				  "values("+profile_check.user_id+", "+(bugtong_id)+", '"+(bgt4_13.myTimer).ToString("F0")+"', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+(bgt4_13.level)+"_bugtong"+(bugtong_id));
		  }
				
				
	}
}

/*
 * Skip button. It draws a random riddle id that differs from the current one and that this user
 * has not solved. It then moves the user's score row from the current riddle to that id and loads
 * the matching scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_5_skip : MonoBehaviour {

	public Texture clicked, unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		
		// The int overload excludes bgtLast. The result is kept in a float, which prints as a
		// whole number, so 7 gives "lvl4_bugtong7".
		bugtong_id = Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess> ();
		db.OpenDB ("bugtong.db");
		ArrayList check = db.SingleSelectWhereThree("level" + bgt4_5.level + "_score", "*", "profile_id", 
		                                            "=", profile_check.user_id.ToString(), "score" + bgt4_5.level + "_status", "=", "'Deactive'", "bugtong" + bgt4_5.level + "_id", "=", bugtong_id.ToString());
		
		// Both redraw cases close the connection before calling skip again.
		if (bugtong_id == bgt4_5.bugtong_id) {
			db.CloseDB ();
			skip ();
		} else if (check.Count > 0) {
			db.CloseDB ();
			skip ();
		} else {
			// Deletes the current riddle's row and inserts one for the new id with the current
			// rounded time and status 'Active'.
			db.BasicQuery("delete from level"+ bgt4_5.level +"_score where (profile_id = " + profile_check.user_id
			              + ") and (bugtong" + bgt4_5.level + "_id = " + bgt4_5.bugtong_id + ")");
			db.BasicQuery("insert into level"+ bgt4_5.level +"_score" + "(profile_id,bugtong" + bgt4_5.level + "_id,score" + bgt4_5.level + "_time,score" + bgt4_5.level + "_status)" +
			              "values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt4_5.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();
			
			Application.LoadLevel("lvl" + bgt4_5.level + "_bugtong" + bugtong_id);
		}
	}
}

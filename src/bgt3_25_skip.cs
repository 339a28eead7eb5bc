using UnityEngine;
using System.Collections;

/// <summary>
/// Skip button: swaps this riddle for a random unsolved one, carrying the remaining time over.
/// </summary>
public class bgt3_25_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown() {
		GetComponent<Renderer>().material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		GetComponent<Renderer>().material.mainTexture = unclicked;
		
		skip ();
	}
	
	void skip ()
	{
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chkBgt = db.SingleSelectWhereThree ("level" + bgt3_25.level + "_score", "*","profile_id", "=", profile_check.user_id.ToString(),"score"+ bgt3_25.level + "_status", "=", "'Deactive'", "bugtong" + bgt3_25.level + "_id", "=", bugtong_id.ToString());

		// Retries on this riddle or a solved one; the connection is closed before each recursive
		// call.
		if(bugtong_id == bgt3_25.bugtong_id){
			db.CloseDB ();
			skip();
		}
		else if(chkBgt.Count > 0){
			db.CloseDB ();
			skip();
		}
		else{

			// The current riddle's score row is deleted, so skipping gives up its saved time; the
			// new row takes the current remaining time.
			db.BasicQuery("delete from level" + bgt3_25.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt3_25.level + "_id = " + bgt3_25.bugtong_id + ")");
			db.BasicQuery("insert into level" + bgt3_25.level + "_score(profile_id,bugtong" + bgt3_25.level + "_id,score" + bgt3_25.level + "_time,score" + bgt3_25.level + "_status)values("+profile_check.user_id+", "+ bugtong_id +", '" + bgt3_25.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB ();	
			Application.LoadLevel("lvl" + bgt3_25.level + "_bugtong" + bugtong_id);
		}
	}
}

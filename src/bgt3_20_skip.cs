/*
 * Skip button: picks a random riddle that is neither the current one nor 'Deactive' for this user.
 * It replaces the current riddle's score row with an 'Active' row for the new pick that carries
 * the remaining time, then loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_20_skip : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip()
	{
		// Integer bounds give 1 to bgtLast - 1; stored as a float, 7 still prints as "7".
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereThree("level" + bgt3_20.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt3_20.level + "_status", "=","'Deactive'", "bugtong" + bgt3_20.level + "_id",
		                                           "=", bugtong_id.ToString());
		// The lookup above is closed before each redraw, so every attempt opens its own
		// connection.
		if(bugtong_id == bgt3_20.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else if (list.Count > 0)
		{
			db.CloseDB();
			skip();
		}
		else
		{
			db.BasicQuery("delete from level" + bgt3_20.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt3_20.level + "_id = " + bgt3_20.bugtong_id + ")" + "" );
			db.BasicQuery("insert into level" + bgt3_20.level + "_score(profile_id,bugtong" + bgt3_20.level + "_id,score" + bgt3_20.level + "_time,score" + bgt3_20.level + "_status)values("
			              + profile_check.user_id + 
			              ", " + bugtong_id + ", " + 
			              "'" + bgt3_20.myTimer.ToString("F0") + "', " + 
			              "'" + "Active" + "'" + ")");
			db.CloseDB();
			// With level 3 and pick 7, this loads "lvl3_bugtong7".
			Application.LoadLevel("lvl" + bgt3_20.level + "_bugtong" + bugtong_id);
		}
	}
}

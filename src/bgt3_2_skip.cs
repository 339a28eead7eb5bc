/*
 * Skip button for the six-slot riddle. It draws a riddle other than the current one that this user
 * has not marked 'Deactive'. It swaps the current score row for an 'Active' row for that pick,
 * carrying the remaining time, and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class bgt3_2_skip : MonoBehaviour {
	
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
		// Integer bounds give 1 to bgtLast - 1; kept in a float, 7 still prints as "7".
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList list = db.SingleSelectWhereThree("level" + bgt3_2.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt3_2.level + "_status", "=","'Deactive'", "bugtong" + bgt3_2.level + "_id",
		                                              "=", bugtong_id.ToString());
		if(bugtong_id == bgt3_2.bugtong_id)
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
			db.BasicQuery("delete from level" + bgt3_2.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt3_2.level + "_id = " + bgt3_2.bugtong_id + ")" + "" );
			// The new row keeps the current remaining time, so the countdown carries over to the
			// next riddle.
			db.BasicQuery("insert into level" + bgt3_2.level + "_score(profile_id,bugtong" + bgt3_2.level + "_id,score" + bgt3_2.level + "_time,score" + bgt3_2.level + "_status)values("
			              + profile_check.user_id + 
			              ", " + bugtong_id + ", " + 
			              "'" + bgt3_2.myTimer.ToString("F0") + "', " + 
			              "'" + "Active" + "'" + ")");
			db.CloseDB();
			// Level 3 and pick 9 give "lvl3_bugtong9".
			Application.LoadLevel("lvl" + bgt3_2.level + "_bugtong" + bugtong_id);
		}
	}
}

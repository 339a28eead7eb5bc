/*
 * Skips the current riddle. It draws a random riddle id for the same level and redraws if the id
 * is the current one or already has a 'Deactive' row for this user. It then replaces the current
 * riddle's score row with an 'Active' row for the new id and loads that scene.
 */
using UnityEngine;
using System;
using System.Linq;

public class bgt4_9_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		skip();
	}

	void skip()
	{
		// The drawn id is kept in a float, and its string form is used both in the query and in
		// the scene name.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);

		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		db.OpenDB("bugtong.db");

		var chkBgtStat = db.SingleSelectWhereThree("level"+bgt4_9.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
		                                           "score"+bgt4_9.level+"_status","=","'Deactive'","bugtong"+bgt4_9.level+"_id","=",bugtong_id.ToString());

		// Each rejection closes the connection before the recursive redraw, so every retry opens a
		// fresh one.
		if(bugtong_id == bgt4_9.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else if(chkBgtStat.Count > 0)
		{
			db.CloseDB();
			skip();
		}
		else
		{
			// The row for the riddle being left is deleted. The new row takes the remaining timer,
			// so the seconds left carry over to the next riddle.
			db.BasicQuery("delete from level"+bgt4_9.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_9.level+"_id = "+bgt4_9.bugtong_id+")");

			db.BasicQuery("insert into level"+bgt4_9.level+"_score(profile_id,bugtong"+bgt4_9.level+"_id,score"+bgt4_9.level+"_time,score"+bgt4_9.level+"_status)values("+
			                   profile_check.user_id+", "+
			                   bugtong_id+", '"+
			                   bgt4_9.myTimer.ToString("F0")+"', "+
			                   "'Active')");
			db.CloseDB();

			Application.LoadLevel("lvl"+bgt4_9.level+"_bugtong"+bugtong_id+"");
		}
	}
}

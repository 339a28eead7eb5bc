/*
 * Skip button. It draws a random riddle other than the current or a solved one, replaces the
 * player's current score row with one for that id carrying the time left, and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_26_skip : MonoBehaviour
{
	public Texture clicked, unclicked;
	
	/// <summary>
	/// A float, so its text in queries and scene names is plain, e.g. 9 gives "9".
	/// </summary>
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
		// Draws 1 to bgtLast - 1, as rand in bgt5_26 does.
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
				
		ArrayList pick = db.SingleSelectWhereThree("level" + bgt5_26.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score" + bgt5_26.level + "_status", "=", "'Deactive'", "bugtong" + bgt5_26.level + "_id", "=", bugtong_id.ToString());
		
		// Both rejected cases close the database before recursing, so each try opens it fresh.
		if(bugtong_id == bgt5_26.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else if(pick.Count > 0)
		{
			db.CloseDB();
			skip();
		}
		else
		{
			// Deleting the current row and inserting the new id as 'Active' with myTimer carries
			// the remaining time over.
			db.BasicQuery("delete from level" + bgt5_26.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt5_26.level + "_id = " + bgt5_26.bugtong_id + ")");
			
			db.BasicQuery("insert into level" + bgt5_26.level + "_score(profile_id,bugtong" + bgt5_26.level + "_id,score" + bgt5_26.level + "_time,score"+bgt5_26.level+"_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt5_26.myTimer.ToString("F0") + "', 'Active')");
			
			db.CloseDB();
			
			// For example, level 5 and id 9 load "lvl5_bugtong9".
			Application.LoadLevel("lvl" + bgt5_26.level + "_bugtong" + bugtong_id);
		}
	}
}

/*
 * Skip button for bgt2_4. On release it draws random puzzle ids until one differs from the current
 * puzzle and has no Deactive score row for this player. It then moves the player's score row to
 * that id and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_4_skip : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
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
	private void skip()
	{
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
		dba.OpenDB("bugtong.db");
		ArrayList scr = dba.SingleSelectWhereThree("level"+bgt2_4.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt2_4.level+"_status", "=", "'Deactive'", "bugtong"+bgt2_4.level+"_id", "=", bugtong_id.ToString());
		// Both rejection cases close the database before recursing, so each draw opens a fresh
		// connection.
		if(bugtong_id == bgt2_4.bugtong_id)
		{
			dba.CloseDB();
			skip();
		}
		else
		{
			if(scr.Count > 0)
			{
				dba.CloseDB();
				skip();
			}
			else
			{
				// The current puzzle's row is deleted and the new id is inserted as Active with
				// the remaining time, so the countdown carries over. For example, level 2 and id 7
				// load lvl2_bugtong7.
				dba.BasicQuery("delete from level" + bgt2_4.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt2_4.level + "_id = " + bgt2_4.bugtong_id + ")");
				dba.BasicQuery("insert into level" + bgt2_4.level +"_score(profile_id,bugtong" + bgt2_4.level + "_id,score" + bgt2_4.level + "_time,score"+ bgt2_4.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt2_4.myTimer.ToString("F0") + "', 'Active')");
				dba.CloseDB();
				
				Application.LoadLevel("lvl"+bgt2_4.level+"_bugtong"+bugtong_id);
			}
		}
	}
}

/*
 * Skip button for riddle 29. It rerolls a random riddle id until the id differs from the current
 * riddle and the user has no 'Deactive' row for it, which bgt5_29 writes when a riddle is solved.
 * It then replaces the current score row with an 'Active' row for the new id holding the remaining
 * time, and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_29_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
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
	
	void skip()
	{
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chkRec = db.SingleSelectWhereThree("level"+bgt5_29.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt5_29.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_29.level+"_id", "=", bugtong_id.ToString());
		// Each reroll recurses, and the connection is closed first because the recursive call
		// opens it again.
		if (bugtong_id == bgt5_29.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else
		{
			if (chkRec.Count > 0)
			{
				db.CloseDB();
				skip();
			}
			else
			{
				// The current riddle's row is removed so its saved time is dropped; the new row
				// carries bgt5_29.myTimer, which the new riddle's Start reads back.
				db.BasicQuery("delete from level"+bgt5_29.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_29.level+"_id = "+bgt5_29.bugtong_id+")");
				db.BasicQuery("insert into level"+bgt5_29.level+"_score"+"(profile_id"+",bugtong"+bgt5_29.level+"_id"+",score"+bgt5_29.level+"_time"+",score"+bgt5_29.level+"_status"+")values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_29.myTimer.ToString("F0")+"', 'Active')");
				db.CloseDB();
				Application.LoadLevel("lvl"+bgt5_29.level+"_bugtong"+bugtong_id);
			}
		}
	}
}

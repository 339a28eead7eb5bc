/*
 * Skip button for riddle 28. It rerolls a random riddle id until the id differs from the current
 * riddle and has no 'Deactive' row, which the puzzle scripts write when a riddle is answered. It
 * then swaps the current riddle's score row for an 'Active' row on the new id, carrying the
 * remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt5_28_skip : MonoBehaviour {
	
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
		ArrayList chkRec = db.SingleSelectWhereThree("level"+bgt5_28.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt5_28.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_28.level+"_id", "=", bugtong_id.ToString());
		// Each reroll recurses, and the connection is closed first because the recursive call
		// opens it again.
		if (bugtong_id == bgt5_28.bugtong_id)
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
				// Deleting the current row and inserting one for the new id moves the remaining
				// time to the new riddle. The new riddle's Start reads that time back from this
				// row.
				db.BasicQuery("delete from level"+bgt5_28.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_28.level+"_id = "+bgt5_28.bugtong_id+")");
				db.BasicQuery("insert into level"+bgt5_28.level+"_score"+"(profile_id"+",bugtong"+bgt5_28.level+"_id"+",score"+bgt5_28.level+"_time"+",score"+bgt5_28.level+"_status"+")values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_28.myTimer.ToString("F0")+"', 'Active')");
				db.CloseDB();
				Application.LoadLevel("lvl"+bgt5_28.level+"_bugtong"+bugtong_id);
			}
		}
	}
}

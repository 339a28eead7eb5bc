/*
 * Skips the current bgt5_1 riddle. It draws random ids until one is neither the current riddle nor
 * marked 'Deactive' for this user. It then swaps the current score row for an 'Active' row on the
 * new id and loads that riddle's scene.
 */
using UnityEngine;
using System;
using System.Linq;

public class bgt5_1_skip : MonoBehaviour {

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
		// The id is stored as a float, and its string form feeds both the query and the scene
		// name.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = (dbAccess)GetComponent(typeof(dbAccess));
		db.OpenDB("bugtong.db");
		
		var chkBgtStat = db.SingleSelectWhereThree("level"+bgt5_1.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),
		                                           "score"+bgt5_1.level+"_status","=","'Deactive'","bugtong"+bgt5_1.level+"_id","=",bugtong_id.ToString());
		
		// Each redraw closes the connection first, and the recursive call opens a new one.
		if(bugtong_id == bgt5_1.bugtong_id)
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
			// The old riddle's row is removed. The new row takes bgt5_1.myTimer, so the seconds
			// left carry over to the next riddle.
			db.BasicQuery("delete from level"+bgt5_1.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_1.level+"_id = "+bgt5_1.bugtong_id+")");
			
			db.BasicQuery("insert into level"+bgt5_1.level+"_score(profile_id,bugtong"+bgt5_1.level+"_id,score"+bgt5_1.level+"_time,score"+bgt5_1.level+"_status)values("+
			              profile_check.user_id+", "+
			              bugtong_id+", '"+
			              bgt5_1.myTimer.ToString("F0")+"', "+
			              "'Active')");
			db.CloseDB();
			
			Application.LoadLevel("lvl"+bgt5_1.level+"_bugtong"+bugtong_id+"");
		}
	}
}

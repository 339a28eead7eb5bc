/*
 * Skips the current puzzle by drawing a random puzzle id between 1 and btnMaglaro_click.bgtLast.
 * The draw is repeated until the id is neither the current puzzle nor one this user has already
 * solved, marked 'Deactive'. It then swaps the user's score row for the current puzzle for a new
 * 'Active' row that carries over the remaining time, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt4_17_skip : MonoBehaviour {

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
		
		dbAccess manager = GetComponent<dbAccess>();
		
		manager.OpenDB("bugtong.db");
		ArrayList dataWhere = manager.SingleSelectWhereThree("level"+bgt4_17.level+"_score","*",  "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt4_17.level+"_status", "=", "'Deactive'", "bugtong"+bgt4_17.level+"_id", "=", bugtong_id.ToString());
		
		// Each retry closes the database first, so the recursive call can open it again cleanly.
		if(bugtong_id == bgt4_17.bugtong_id)
		{
			manager.CloseDB();
			skip();
		}
		else if(dataWhere.Count > 0)
		{
			manager.CloseDB();
			skip();
			
		}
		else
		{
			// The delete uses the puzzle being left (bgt4_17.bugtong_id), and the insert uses the
			// newly drawn id. With a timer of 37.6 the new row stores '38'.
			manager.BasicQuery("delete from level"+bgt4_17.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt4_17.level+"_id = "+bgt4_17.bugtong_id+")");
			manager.BasicQuery("insert into level"+bgt4_17.level+"_score(profile_id,bugtong"+bgt4_17.level+"_id,score"+bgt4_17.level+"_time,score"+bgt4_17.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt4_17.myTimer.ToString("F0")+"', 'Active')");
			manager.CloseDB();
			
			// For level 4 and a drawn id of 12, this loads the scene "lvl4_bugtong12".
			Application.LoadLevel("lvl"+bgt4_17.level+"_bugtong"+bugtong_id+"");
		}

	}
	
}

/*
 * Skip button. It picks a random riddle that is neither the current one nor already solved, moves
 * the player's score row to it with the current remaining time, and loads that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt4_25_skip : MonoBehaviour {
	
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
		// Draws from 1 up to btnMaglaro_click.bgtLast. The value is held in a float, and a whole
		// number like 7 prints as 7 in the query and the scene name.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess dbAccess = GetComponent<dbAccess>();
		
		dbAccess.OpenDB("bugtong.db");
		// The query runs before the checks below, so every retry opens, queries and closes the
		// database.
		ArrayList result = dbAccess.SingleSelectWhereThree("level" + bgt4_25.level + "_score","*","profile_id","=",profile_check.user_id.ToString(), "score" + bgt4_25.level + "_status","=","'Deactive'", "bugtong" + bgt4_25.level + "_id","=", bugtong_id.ToString());	
	
	
		if(bugtong_id == bgt4_25.bugtong_id)
		{
			// The database is closed before recursing because the retry opens it again.
			dbAccess.CloseDB();
			skip();
		}
		else if(result.Count > 0)
		{
			dbAccess.CloseDB();
			skip();
		}
		else
		{
			// Swaps the current riddle's row for an Active one on the new id, carrying the rounded
			// timer, so the time left goes with the player.
			dbAccess.BasicQuery("delete from level" + bgt4_25.level + "_score where (profile_id = "+ profile_check.user_id +") and (bugtong" + bgt4_25.level + "_id = "+ bgt4_25.bugtong_id +")");
			dbAccess.BasicQuery("insert into level" + bgt4_25.level + "_score(profile_id,bugtong" + bgt4_25.level + "_id,score" + bgt4_25.level + "_time,score" + bgt4_25.level + "_status)values("+ profile_check.user_id +", "+ bugtong_id +", '"+ bgt4_25.myTimer.ToString("F0") +"', 'Active')");
		
			dbAccess.CloseDB();
			
		
			// With level 4 and id 7 this loads lvl4_bugtong7.
			Application.LoadLevel("lvl"+ bgt4_25.level + "_bugtong" + bugtong_id);
		}
	}
}

/*
 * Skips the current riddle. It randomly picks another one that is neither the current riddle nor
 * already solved. The current score row is deleted, the chosen riddle is registered as Active with
 * the remaining time, and its scene, "lvl5_bugtongN", is loaded.
 */
using UnityEngine;
using System.Collections;

public class bgt5_19_skip : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip()
	{
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);

		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dr;
		
		dr = db.SingleSelectWhereThree("level" + bgt5_19.level + "_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
			"score" + bgt5_19.level + "_status", "=", "'Deactive'", "bugtong" + bgt5_19.level + "_id", "=", bugtong_id.ToString());
		
		// The query runs before this check, so the database is closed in each branch before the
		// recursive retry opens it again.
		if (bugtong_id == bgt5_19.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		
		else if (dr.Count > 0)
		{
			db.CloseDB();
			skip();
		}
		
		else
		{
			// Because the old row is deleted, the skipped riddle carries no saved time, and the
			// remaining time moves to the new riddle.
			db.BasicQuery("delete from level" + bgt5_19.level + "_score where (profile_id = " + profile_check.user_id + ") and (bugtong" + bgt5_19.level + "_id = " + bgt5_19.bugtong_id + ")");			
			db.BasicQuery("insert into level" + bgt5_19.level + "_score(profile_id,bugtong" + bgt5_19.level + "_id,score" + bgt5_19.level + "_time,score" + bgt5_19.level + "_status)values(" + profile_check.user_id + ", " + bugtong_id + ", '" + bgt5_19.myTimer.ToString("F0") + "', 'Active')");
			db.CloseDB();

			Application.LoadLevel("lvl" + bgt5_19.level + "_bugtong" + bugtong_id);
		}
	}
}

/*
 * Skip button for the eight-slot riddle. It draws a random riddle id bounded by
 * btnMaglaro_click.bgtLast and retries while the id is the current bgt5_15.bugtong_id or is
 * 'Deactive' for the user. Once an id is accepted, the current riddle's row is deleted and an
 * 'Active' row for the new id is inserted carrying bgt5_15.myTimer, so the remaining time moves to
 * the next riddle. Then that riddle's scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class bgt5_15_skip : MonoBehaviour
{
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;

	void OnMouseDown ()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip ();
	}
	
	void skip ()
	{
		bugtong_id = Random.Range(1, btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList a = db.SingleSelectWhereThree("level"+bgt5_15.level+"_score", "*", "profile_id", "=", ""+profile_check.user_id+"", "score"+bgt5_15.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_15.level+"_id", "=", ""+bugtong_id+"");
		
		// Both rejections close the database before retrying, so each call opens and closes it
		// once.
		if(bugtong_id == bgt5_15.bugtong_id)
		{
			db.CloseDB ();
			skip ();
		}
		else if(a.Count > 0)
		{
			db.CloseDB ();
			skip ();
		}
		else
		{
		db.BasicQuery("delete from level"+bgt5_15.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_15.level+"_id = "+bgt5_15.bugtong_id+")");
		db.BasicQuery("insert into level"+bgt5_15.level+"_score(profile_id,bugtong"+bgt5_15.level+"_id,score"+bgt5_15.level+"_time,score"+bgt5_15.level+"_status)" +
									"values("+profile_check.user_id+", "+bugtong_id+", '"+ bgt5_15.myTimer.ToString ("F0") +"', 'Active')");
		db.CloseDB ();
		// For example, level 5 and id 12 load "lvl5_bugtong12".
		Application.LoadLevel("lvl"+bgt5_15.level+"_bugtong"+bugtong_id+"");
		}
	}
}

/*
 * Skip button. It draws a random riddle id below btnMaglaro_click.bgtLast, redrawing while the id
 * equals bgt2.bugtong_id or is already 'Deactive' for the profile. It then deletes the current
 * riddle's score row, inserts an 'Active' row for the new id with bgt2.myTimer, and loads that
 * riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt2_skip : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Random.Range gets int arguments here, so the value is whole. For example, 4 gives a scene
	/// name ending in _bugtong4.
	/// </summary>
	float bugtong_id;
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip()
	{
		dbAccess db = GetComponent<dbAccess>();
		
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		db.OpenDB("bugtong.db");
		ArrayList rb1 = db.SingleSelectWhereThree("level"+bgt2.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2.level+"_status","=","'Deactive'","bugtong"+bgt2.level+"_id","=",bugtong_id.ToString());
	
		// Each retry branch closes the database before recursing, so every attempt opens a fresh
		// connection.
		if(bugtong_id == bgt2.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		
		else if (rb1.Count>0)
		{
			db.CloseDB();
			skip();
		}
		
		else
		{
			// Deleting before inserting keeps one score row per skip: the old riddle's row goes
			// and the new one is added.
			db.BasicQuery("delete from level"+bgt2.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2.level+"_id = "+bgt2.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2.level+"_score(profile_id,bugtong"+bgt2.level+"_id,score"+bgt2.level+"_time,score"+bgt2.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			
			Application.LoadLevel("lvl"+bgt2.level+"_bugtong"+bugtong_id);
		}
	}
}

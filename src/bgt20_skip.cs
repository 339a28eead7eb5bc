/*
 * Skip button. It draws a random riddle id below btnMaglaro_click.bgtLast, redrawing while the id
 * is the current riddle or is already 'Deactive' for the profile. It then deletes the current
 * riddle's score row, inserts an 'Active' row for the new id with the remaining time, and loads
 * that riddle's scene.
 */
using UnityEngine;
using System.Collections;

public class bgt20_skip : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	/// <summary>
	/// Random.Range gets int arguments here, so the value is whole. For example, 7 with level 1
	/// gives the scene lvl1_bugtong7.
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
		ArrayList rb1 = db.SingleSelectWhereThree("level"+bgt20.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt20.level+"_status","=","'Deactive'","bugtong"+bgt20.level+"_id","=",bugtong_id.ToString());
	
		// Each retry branch closes the database before recursing, so every attempt opens a fresh
		// connection.
		if(bugtong_id == bgt20.bugtong_id)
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
			db.BasicQuery("delete from level"+bgt20.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt20.level+"_id = "+bgt20.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt20.level+"_score(profile_id,bugtong"+bgt20.level+"_id,score"+bgt20.level+"_time,score"+bgt20.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt20.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			
			Application.LoadLevel("lvl"+bgt20.level+"_bugtong"+bugtong_id);
		}
	}
}

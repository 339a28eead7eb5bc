/*
 * Moves to a random other riddle of the same level. It replaces the current riddle's score row
 * with an 'Active' row for the new one, which keeps the current remaining time.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using Mono.Data.SqliteClient; 
using System.Linq;

public class bgt5_10_skip : MonoBehaviour
{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;

	void OnMouseDown()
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
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList dataList = db.SingleSelectWhereThree("level"+bgt5_10.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), 
														"score"+bgt5_10.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_10.level+"_id", "=", bugtong_id.ToString());
		
		// The query runs before these checks. A pick equal to the current riddle, or one this
		// player already has as 'Deactive', closes the connection and retries by recursion.
		if(bugtong_id == bgt5_10.bugtong_id)
			{
			db.CloseDB();
			skip();
			}
		else if(dataList.Count > 0)
			{
			db.CloseDB();
			skip();
			}
		else
			{
			// The delete uses bgt5_10's current riddle id and the insert uses the new pick. The
			// scene name joins level and pick, so pick 7 at level 5 loads lvl5_bugtong7.
			db.BasicQuery("delete from level"+bgt5_10.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_10.level+"_id = "+bgt5_10.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt5_10.level+"_score(profile_id,bugtong"+bgt5_10.level+"_id,score"+bgt5_10.level+"_time,score"+bgt5_10.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_10.myTimer.ToString("F0")+"', 'Active')");
								
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt5_10.level+"_bugtong"+bugtong_id);	
			}
		}
}

using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;
using System;

/// <summary>
/// Skip button: moves to a random unsolved riddle and swaps this riddle's score row for one for the
/// new riddle.
/// </summary>
public class bgt5_13_skip : MonoBehaviour {
	
	//for button
	public Texture clicked;
	/// <summary>
	/// Skipping is free; no coins are checked or taken.
	/// </summary>
	public Texture unclicked;
	
	//random bugtong id
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		//to skip not done
		skip();
	}
	
	/// <summary>
	/// Retries by recursion until the pick is neither this riddle nor solved; if none is left it
	/// never stops.
	/// </summary>
	void skip(){
		
		//get the another random bugtong id
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		//to connect database
		dbAccess dbAcc = GetComponent<dbAccess>();
		dbAcc.OpenDB("bugtong.db");
		//to check if the get random bugtong is already done
		ArrayList bgtsArr = dbAcc.SingleSelectWhereThree("level"+bgt5_13.level+"_score","*","profile_id","=",profile_check.user_id.ToString(), "score"+bgt5_13.level+"_status", "=", "'Deactive'", "bugtong"+bgt5_13.level+"_id","=",bugtong_id.ToString());
		
		//to determine if it is same as previous bugtong
		if(bugtong_id == bgt5_13.bugtong_id){
			// The float id is compared with the int id; values from the int Range overload are
			// whole numbers, so the compare is exact.
			dbAcc.CloseDB();
			skip();
		}
		else
		{
			//to determine if bugtong number is done
			if(bgtsArr.Count > 0){
				// The connection is closed before each retry so every call opens its own.
				dbAcc.CloseDB();
				skip();
			}
			else
			{
				//to remove the current bugtong from the score table
				dbAcc.BasicQuery("delete from level"+bgt5_13.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt5_13.level+"_id = "+bgt5_13.bugtong_id+")");
				
				//refresh row
				dbAcc.BasicQuery("insert into level"+bgt5_13.level+"_score(profile_id,bugtong"+bgt5_13.level+"_id,score"+bgt5_13.level+"_time,score"+bgt5_13.level+"_status)" +
				                 "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt5_13.myTimer.ToString("F0")+"', 'Active')");
				
				//close connection
				dbAcc.CloseDB();
				
				// Scene names follow lvl<level>_bugtong<id>; the id comes from the int overload of
				// Random.Range, so it prints without a decimal part.
				Application.LoadLevel("lvl"+bgt5_13.level+"_bugtong"+bugtong_id);
			}
		}
	}
}

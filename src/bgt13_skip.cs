/*
 * Skip button: on release it draws random puzzle ids until one differs from the current id and has
 * no 'Deactive' row for this user. It then swaps the current score row for an 'Active' row for the
 * new id, carrying the remaining time, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class bgt13_skip : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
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
		// Range with int bounds excludes bgtLast; the result is held in a float, which prints as a
		// whole number in the queries and the scene name.
		bugtong_id = UnityEngine.Random.Range (1, btnMaglaro_click.bgtLast);
		
		dbAccess DB = GetComponent<dbAccess>();
		DB.OpenDB("bugtong.db");
		ArrayList entryList2 = DB.SingleSelectWhereThree("level"+bgt13.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(),
		                                                 "score"+bgt13.level+"_status", "=", "'Deactive'", "bugtong"+bgt13.level+"_id", "=", bugtong_id.ToString());
		if(bugtong_id == bgt13.bugtong_id){
			DB.CloseDB();
			skip();
		}
		else if(entryList2.Count>0){
			DB.CloseDB();
			skip();
		}
		else{
			//Deletes current data
			DB.BasicQuery("delete from level"+bgt13.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt13.level+"_id = "+bgt13.bugtong_id+")");
			
			//Save skipped bugtong, time and status
			DB.BasicQuery("insert into level"+bgt13.level+"_score(profile_id,bugtong"+bgt13.level+"_id,score"+bgt13.level+"_time,score"+bgt13.level+"_status)" +
				"values("+profile_check.user_id+", "+bugtong_id+", '"+bgt13.myTimer.ToString("F0")+"', 'Active')");
			DB.CloseDB();
			
			// Level 1 and id 7 give the scene name lvl1_bugtong7.
			Application.LoadLevel("lvl"+bgt13.level+"_bugtong"+bugtong_id);
		}
		
		
		
	}
}

/*
 * Skip button for riddle 29: it shows the clicked texture while held. On release, it jumps to a
 * random other level 2 riddle and moves the remaining time with it.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_29_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		skip();
	}
	
	void skip(){
		
		// The id is drawn from 1 to bgtLast minus 1, since integer Random.Range leaves out its
		// upper bound.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList item = db.SingleSelectWhereThree("level"+bgt2_29.level+"_score","*",
			                                   "profile_id","=",profile_check.user_id.ToString(),
			                                   "score"+bgt2_29.level+"_status","=","'Deactive'",
			                                   "bugtong"+bgt2_29.level+"_id","=",bugtong_id.ToString());
		
		
		// The connection is closed before each redraw. The current riddle and those marked
		// Deactive for this profile are rejected.
		if(bugtong_id==bgt2_29.bugtong_id)
		{
			db.CloseDB();
			skip();
		}
		else if(item.Count>0){
			db.CloseDB();
			skip();
		}
		else
		{
			// The row of the riddle being left is deleted, and an Active row for the chosen id
			// takes the time left. Then lvl2_bugtong plus that id is loaded.
			db.BasicQuery("delete from level"+bgt2_29.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong" + bgt2_29.level + "_id = "+bgt2_29.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2_29.level+"_score(" +
			              "profile_id,bugtong"+bgt2_29.level+"_id,score"+bgt2_29.level+"_time,score"+bgt2_29.level+"_status)" +
			              "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2_29.myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB();
			
			Application.LoadLevel("lvl"+bgt2_29.level+"_bugtong"+bugtong_id);

		}
		
		
	}
}

/*
 * Skip button: shows the clicked texture while held and, on release, moves the player to a random
 * other riddle of the same level, carrying the remaining time over.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_28_skip : MonoBehaviour {
	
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
		
		// With integer bounds Random.Range leaves out the upper one, so ids run from 1 to bgtLast
		// minus 1.
		bugtong_id = UnityEngine.Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList item = db.SingleSelectWhereThree("level"+bgt2_28.level+"_score","*",
			                                   "profile_id","=",profile_check.user_id.ToString(),
			                                   "score"+bgt2_28.level+"_status","=","'Deactive'",
			                                   "bugtong"+bgt2_28.level+"_id","=",bugtong_id.ToString());
		
		
		// The current riddle, or one already marked Deactive for this profile, is rejected. The
		// connection is closed and a new id is drawn by recursion.
		if(bugtong_id==bgt2_28.bugtong_id)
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
			// The row of the riddle being left is deleted. An Active row for the chosen id is
			// inserted with myTimer's whole seconds, and the scene lvl<level>_bugtong<id> is
			// loaded.
			db.BasicQuery("delete from level"+bgt2_28.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong" + bgt2_28.level + "_id = "+bgt2_28.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2_28.level+"_score(" +
			              "profile_id,bugtong"+bgt2_28.level+"_id,score"+bgt2_28.level+"_time,score"+bgt2_28.level+"_status)" +
			              "values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2_28.myTimer.ToString("F0")+"', 'Active')");
			
			db.CloseDB();
			
			Application.LoadLevel("lvl"+bgt2_28.level+"_bugtong"+bugtong_id);
		}
		
		
	}
}

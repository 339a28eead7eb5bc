/*
 * Jumps to a different random puzzle. It draws an id and rejects the current one and any this user
 * has marked Deactive. It then moves the current score row to the new id and loads that puzzle's
 * scene.
 */
using UnityEngine;
using System.Collections;

public class bgt27_skip: MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}


	void skip(){
		// The integer from Random.Range is stored in a float. A draw of 12 prints as 12, giving
		// scene lvl1_bugtong12 when level is 1.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList chk_table = new ArrayList();
		chk_table = db.SingleSelectWhereThree("level"+bgt27.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt27.level+"_status","=","'Deactive'","bugtong"+bgt27.level+"_id","=",bugtong_id.ToString ());	
		
		// A rejected draw closes the database before retrying, so every attempt opens its own
		// connection.
		if (bugtong_id == bgt27.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if (chk_table.Count > 0){
			db.CloseDB();
			skip();
		}
		else {
			// The current puzzle's row is deleted, and a new Active row carries the remaining time
			// over to the new puzzle.
			db.BasicQuery("delete from level"+bgt27.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt27.level+"_id = "+bgt27.bugtong_id+")"); 
			db.BasicQuery("insert into level"+bgt27.level+"_score(profile_id,bugtong"+bgt27.level+"_id,score"+bgt27.level+"_time,score"+bgt27.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt27.myTimer.ToString("F0")+"', 'Active')"); 
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt27.level+"_bugtong"+bugtong_id);
		}
	}
}

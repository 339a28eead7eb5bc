/*
 * Skip button: jumps to a random other puzzle of the current level that the user has not marked
 * Deactive, and carries the current timer over to it.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_16_skip : MonoBehaviour {
	public Texture clicked, unclicked;
	float bugtong_id;
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	void skip(){
		// Draws from 1 to bgtLast minus 1 and draws again on the current id or on one already
		// solved. The query runs before the equality test, and every branch closes the database.
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList myList = db.SingleSelectWhereThree("level"+bgt2_16.level+"_score","*","profile_id","=",profile_check.user_id.ToString(),"score"+bgt2_16.level+"_status","=","'Deactive'","bugtong"+bgt2_16.level+"_id","=",bugtong_id.ToString());
		if(bugtong_id==bgt2_16.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if(myList.Count > 0){
			db.CloseDB();
			skip();
		}
		else{
			// Replaces the current puzzle's score row with an Active row for the chosen id. The
			// new row keeps the rounded timer, and the scene name is lvl, then the level, then
			// _bugtong and the id.
			db.BasicQuery("delete from level"+bgt2_16.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2_16.level+"_id = "+bgt2_16.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2_16.level+"_score(profile_id,bugtong"+bgt2_16.level+"_id,score"+bgt2_16.level+"_time,score"+bgt2_16.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2_16.myTimer.ToString("F0")+"', 'Active')");
			db.CloseDB();
			Application.LoadLevel("lvl"+bgt2_16.level+"_bugtong"+bugtong_id);
		}
	}
}

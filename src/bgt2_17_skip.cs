/*
 * Skips to a random other puzzle. It draws an id and rejects the current one and any that this
 * profile has marked 'Deactive'. It then replaces the current score row with an 'Active' row for
 * the new id that carries the remaining time, and loads that puzzle's scene.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

public class bgt2_17_skip : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		skip();
	}
	
	void skip(){
		bugtong_id = Random.Range(1,btnMaglaro_click.bgtLast);
		
		dbAccess db = GetComponent<dbAccess>();
		db.OpenDB("bugtong.db");
		ArrayList arrltxt = db.SingleSelectWhereThree("level"+bgt2_17.level+"_score", "*", "profile_id", "=", profile_check.user_id.ToString(), "score"+bgt2_17.level+"_status", "=", "'Deactive'", "bugtong"+bgt2_17.level+"_id", "=", bugtong_id.ToString() );
		
		// Each rejected draw closes the database before recursing, so every retry opens its own
		// connection.
		if(bugtong_id == bgt2_17.bugtong_id){
			db.CloseDB();
			skip();
		}
		else if(arrltxt.Count>0){
			db.CloseDB();
			skip();
		}
		else{
			db.BasicQuery("delete from level"+bgt2_17.level+"_score where (profile_id = "+profile_check.user_id+") and (bugtong"+bgt2_17.level+"_id = "+bgt2_17.bugtong_id+")");
			db.BasicQuery("insert into level"+bgt2_17.level+"_score(profile_id,bugtong"+bgt2_17.level+"_id,score"+bgt2_17.level+"_time,score"+bgt2_17.level+"_status)values("+profile_check.user_id+", "+bugtong_id+", '"+bgt2_17.myTimer.ToString("F0")+"', 'Active')" );
			db.CloseDB();
			// Scene names follow lvl{level}_bugtong{id}; for example, level 2 and id 7 give
			// lvl2_bugtong7.
			Application.LoadLevel("lvl"+bgt2_17.level+"_bugtong"+bugtong_id);
		}
	}
	
}
